/*
 * Holds the settings a FramePLS binds to: the frequency in MHz with its allowed range, the
 * averaging choice, the instrument address to open, a text field and a changed flag. The frame
 * reads and writes the public fields directly.
 */
using System.Xml.Serialization;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Resources;

namespace Multitest
{
    public class CPLSParam
    {
        public double Freq;
        /// <summary>
        /// Index into the frame's averaging list; 0 selects automatic averaging.
        /// </summary>
        public int AvgMode;
        private bool bChanged_;
        public double dMinF;
        public double dMaxF;

        private string info, lastUsedAddres;
        

        public CPLSParam()
        {
            Freq = 0.0;
            AvgMode = 0;
            dMinF = 0;
            dMaxF = 26000.0;
            info = lastUsedAddres = "";
        }

        public bool bChanged
        {
            get { return bChanged_; }
            set { bChanged_ = value; }
        }

        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        public string LastUsedAddres
        {
            get { return lastUsedAddres; }
            set { lastUsedAddres = value; }
        }
    }
}
