/*
 * Holds the persisted settings of one gain-measurement setup: the instrument address used to open
 * a session, an info string, paired calibration lists, and two combo-box indexes that FramePLSGain
 * writes back as the user changes selections.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Multitest
{
    public class CPLSGainParam
    {
        string lastUsedAddress;

        string info;

        List<double> calibFreq;

        List<double> calibData;

        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        public string LastUsedAddress
        {
            get { return lastUsedAddress; }
            set { lastUsedAddress = value; }
        }

        public List<double> CalibData
        {
            get { return calibData; }
            set { calibData = value; }
        }
        public List<double> CalibFreq
        {
            get { return calibFreq; }
            set { calibFreq = value; }
        }
        
        /// <summary>
        /// Index into the frame's averaging list, where 0 selects automatic averaging; GenNum is
        /// the selected source index.
        /// </summary>
        public int AvgMode;
        public int GenNum;

        public CPLSGainParam()
        {
            AvgMode = 0;
            GenNum = 0;
            LastUsedAddress = Info = "";
            CalibFreq = new List<double>();
            CalibData = new List<double>();
        }
    }
}
