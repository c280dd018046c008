#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CommonLib;
using ComplexNumbers;
using DevExpress.XtraEditors;
using MeldeVex;
using TestRTM;
using Resources = TestPLDGain.Properties.Resources;

#endregion

namespace Multitest
{
    /// <summary>
    /// Transfer test of a device between one generator (PLG) and one power meter (PLS): the
    /// generator steps a frequency sweep at fixed power or a power sweep at fixed frequency, and
    /// at each point the meter reading gives the output power and the transfer (output minus
    /// input, dB).
    /// </summary>
    public class CTest_PLDGain : BaseTest, ITestInterface
    {
        private CTestParameters pParams;
        private FramePLGGain pFramePLG;
        private FramePLSGain pFramePLS;
        /// <summary>
        /// When true, the sweep in RunTest ends. Toggling a switch, removing a device or StopTest
        /// sets it.
        /// </summary>
        private bool bBrakeTest;
        /// <summary>
        /// While true, ConnectToPLD returns at once, so switches set during profile loading do not
        /// open connect dialogs.
        /// </summary>
        private bool initializationFlag;

        public CTest_PLDGain()
        {
            InitializeComponent();
            pParams = new CTestParameters();
            pFramePLG = new FramePLGGain(this);
            pFramePLS = new FramePLSGain(this);
            pFramePLG.LocData = pParams.PLG;
            pFramePLS.BindData(pParams.PLS);
            // The meter frame shows the sweep range of the generator frame.
            pFramePLG.ValidateEvent = sender => UpdateRange();
            pFramePLS.ValidateEvent = sender => { if (sender == pFramePLS.buttonDoNorm) Calibrate(); };
            pFramePLG.Dock = pFramePLS.Dock = DockStyle.Top;
            // Top-docked controls stack from the last added, so the generator comes first.
            panelLeft.Controls.AddRange(new Control[] { pFramePLS, panelPLS, pFramePLG, comboBoxMode, panelPLG });
            comboBoxMode.Properties.Items.AddRange(new object[] { Resources.strFrq, Resources.strPow });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateControls();
        }

        /// <summary>
        /// An empty address counts as busy, so Deserialize never tries to reconnect a device that
        /// has no stored address.
        /// </summary>
        public override bool GetDeviceBusyState(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return true;
            }
            return pFramePLG.Connected && pParams.PLG.LastUsedAddress == address
                   || pFramePLS.Connected && pParams.PLS.LastUsedAddress == address;
        }

        public override void DeviceRemovedFromUSB(string address)
        {
            ToggleSwitch switchTemp = null;
            string devInfo = "";
            if (pFramePLG.Connected && pParams.PLG.LastUsedAddress == address)
            {
                devInfo = pParams.PLG.Info;
                switchTemp = connectPLG;
            }
            else if (pFramePLS.Connected && pParams.PLS.LastUsedAddress == address)
            {
                devInfo = pParams.PLS.Info;
                switchTemp = connectPLS;
            }
            if (switchTemp == null)
                return;
            // Set before switching off so a running sweep stops. The switch change then fires
            // ConnectToPLD, which takes the disconnect path.
            bBrakeTest = true;
            switchTemp.Invoke(new Action(() => switchTemp.IsOn = false));
            if (Visible)
            {
                XtraMessageBox.Show(string.Format("{0}: {1}", devInfo, Resources.strUSBDisconnected), GetCaption());
            }
        }

        public StateBSVCHK GetBSVCHK()
        {
            return null;
        }

        public string GetCaption()
        {
            return Resources.strTestCaption;
        }

        public string GetLicensedOptions()
        {
            return "";
        }

        public string GetName()
        {
            return "PLDGain";
        }

        public void StopTest()
        {
            bBrakeTest = true;
            PrepareDevices(false);
        }

        /// <summary>
        /// Busy = true locks the panel, sends the averaging to the meter and turns the generator
        /// output on. Busy = false turns it off and unlocks the panel.
        /// </summary>
        private void PrepareDevices(bool Busy)
        {
            panelLeft.Invoke(new Action(() => panelLeft.Enabled = !Busy));
            if (Busy)
            {
                pFramePLS.ReloadDeviceParameters();
            }
            if (pFramePLG.Connected)
            {
                MiVisa.Printf(pFramePLG.GetPLGSession(), Busy ? "OUTPut:STATe ON\n" : "OUTPut:STATe OFF\n");
            }
        }

        public CVariableParam GetVar(VarParamID type)
        {
            return pParams.vars[(int) type];
        }

        public bool Deserialize(XmlNode node)
        {
            XmlNode node1 = node.SelectSingleNode("CTestParameters");
            if (node1 == null)
            {
                XtraMessageBox.Show(Resources.strProfile);
                return false;
            }
            var data = Encoding.UTF8.GetBytes("<CTestParameters>" + node1.InnerXml + "</CTestParameters>");
            var dstream = new MemoryStream(data);
            try
            {
                pParams = (CTestParameters) new XmlSerializer(typeof(CTestParameters)).Deserialize(dstream);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            dstream.Close();
            List<string> strMap;
            using (var fConnect = new FormPLDConnect("PLG;PLS;SPG;SPS", this))
            {
                strMap = fConnect.DeviceList;
            }
            initializationFlag = true;
            // Drops both connections before reconnecting to the stored addresses.
            pFramePLG.SetPLGConnection(false);
            pFramePLS.SetPLSConnection(false);
            pFramePLG.LocData = pParams.PLG;
            pFramePLS.BindData(pParams.PLS);
            if (!GetDeviceBusyState(pParams.PLG.LastUsedAddress) && strMap.Contains(pParams.PLG.LastUsedAddress))
            {
                pFramePLG.SetPLGConnection(true);
            }
            if (!GetDeviceBusyState(pParams.PLS.LastUsedAddress) && strMap.Contains(pParams.PLS.LastUsedAddress))
            {
                pFramePLS.SetPLSConnection(true);
            }
            if (!pFramePLG.Connected)
            {
                pParams.PLG.LastUsedAddress = pParams.PLG.Info = "";
            }
            if (!pFramePLS.Connected)
            {
                pParams.PLS.LastUsedAddress = pParams.PLS.Info = "";
            }
            connectPLG.IsOn = pFramePLG.Connected;
            connectPLS.IsOn = pFramePLS.Connected;
            initializationFlag = false;
            UpdateControls();
            return true;
        }

        public bool Serialize(XmlWriter writer)
        {
            // Address and name are saved only for devices that are connected.
            if (!pFramePLG.Connected)
            {
                pParams.PLG.LastUsedAddress = pParams.PLG.Info = "";
            }
            if (!pFramePLS.Connected)
            {
                pParams.PLS.LastUsedAddress = pParams.PLS.Info = "";
            }
            var xmlns = new XmlSerializerNamespaces();
            xmlns.Add("", "");
            new XmlSerializer(typeof(CTestParameters)).Serialize(writer, pParams, xmlns);
            return true;
        }

        public bool Is_R4M_Needed() { return false; }
        public bool Is_SK4M_Needed() { return false; }
        public bool Is_G7M_Needed() { return false; }
        public void SetR4MConnected(bool bConnected)
        {
            if (!bConnected)
            {
                StopTest();
            }
        }
        public void SetPSConnected(bool bConnected) { }
        public void SetSK4MConnected(bool bConnected) { }

        private void UpdateControls()
        {
            // The frames write their editors through Invoke, which needs the window handles.
            if (!IsHandleCreated)
                return;
            pFramePLG.UpdateControls();
            pFramePLS.UpdateControls();
            comboBoxMode.SelectedIndex = pParams.PLG.modeFP;
            labelPLG.Text = string.IsNullOrEmpty(pParams.PLG.Info) ? Resources.strGen : pParams.PLG.Info;
            labelPLS.Text = string.IsNullOrEmpty(pParams.PLS.Info) ? Resources.strSyn : pParams.PLS.Info;
            UpdateRange();
        }

        /// <summary>
        /// Also shows the calibrated range; its Tag is false (a warning) when it differs from the
        /// measurement range.
        /// </summary>
        private void UpdateRange()
        {
            CPLGGainParam g = pParams.PLG;
            double stop = g.modeFP == 0 ? g.freqStop : g.freqStart;
            List<double> f = pParams.PLS.CalibFreq;
            bool bCal = f?.Count > 0;
            bool bSame = !bCal || Math.Abs(f[0] - g.freqStart) + Math.Abs(f[f.Count - 1] - stop) < 1e-6;
            pFramePLS.labelInfoCalibrationRange.Text = !bCal ? "" : string.Format(Resources.strRangeMHZ, f[0], f[f.Count - 1]);
            pFramePLS.labelInfoCalibrationRange.Tag = bSame;
            pFramePLS.labelInfoCalibrationRange.ToolTip = bSame ? "" : Resources.strDifferentRange;
            pFramePLS.SetRange(g.freqStart, stop);
        }

        /// <summary>
        /// "Нормировать": with the generator output on the meter input, reads the meter at each
        /// frequency point at the set power and keeps the offsets (reading minus set power) with
        /// the meter settings, for RunTest to subtract from the transfer.
        /// </summary>
        private void Calibrate()
        {
            if (!pFramePLG.Connected || !pFramePLS.Connected)
            {
                XtraMessageBox.Show(Resources.strConnectGen, Resources.strCalib);
                return;
            }
            if (XtraMessageBox.Show(Resources.strCalibText, Resources.strCalib, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                return;
            // The points RunTest will use; vars stay as they are, as they lay out the results.
            CPLGGainParam g = pParams.PLG;
            var frq = new CVariableParam { Start = g.freqStart, Stop = g.modeFP == 0 ? g.freqStop : g.freqStart, N = g.modeFP == 0 ? g.PtsFreq : 1 };
            var freqs = new List<double>();
            var offsets = new List<double>();
            double pOut;
            pFramePLS.labelInfoCalibrationRange.Text = Resources.msgCalibProcess;
            pFramePLS.labelInfoCalibrationRange.Refresh();
            PrepareDevices(true);
            for (int i = 0; i < frq.N && ReadPower(frq[i], g.pwrStart, out pOut); i++)
            {
                freqs.Add(frq[i]);
                offsets.Add(pOut - g.pwrStart);
            }
            PrepareDevices(false);
            if (freqs.Count == frq.N)
            {
                pParams.PLS.CalibFreq = freqs;
                pParams.PLS.CalibData = offsets;
            }
            UpdateRange();
            XtraMessageBox.Show(freqs.Count == frq.N ? Resources.strCalDone : Resources.strErrorCal, Resources.strCalib);
        }

        /// <summary>
        /// The swept quantity gets the generator's start, stop and point count; the other one
        /// gets its fixed value as a single point (vars[1] is power, vars[2] frequency).
        /// </summary>
        private void UpdateVars()
        {
            CPLGGainParam g = pParams.PLG;
            bool bFreq = g.modeFP == 0;
            pParams.vars[2].Start = g.freqStart;
            pParams.vars[2].Stop = bFreq ? g.freqStop : g.freqStart;
            pParams.vars[2].N = bFreq ? g.PtsFreq : 1;
            pParams.vars[1].Start = g.pwrStart;
            pParams.vars[1].Stop = bFreq ? g.pwrStart : g.pwrStop;
            pParams.vars[1].N = bFreq ? 1 : g.PtsPwr;
        }

        /// <summary>
        /// Sets the generator to freq and pwr and the meter to freq, then takes one reading of the
        /// meter as FramePLS takes it: trigger, wait for the operation-complete reply (a timeout
        /// is retried for up to 10 s), fetch. False when no reading came.
        /// </summary>
        private bool ReadPower(double freq, double pwr, out double value)
        {
            var sb = new StringBuilder(1000);
            var timer = Stopwatch.StartNew();
            int session = pFramePLS.GetPLSSession();
            int res;
            value = double.NaN;
            MiVisa.Printf(pFramePLG.GetPLGSession(), "FREQ %lf MHz\n", freq);
            MiVisa.Printf(pFramePLG.GetPLGSession(), "POW %lf\n", pwr);
            MiVisa.Printf(session, "SENSe:FREQuency %lf MHz\n", freq);
            MiVisa.Printf(session, "INITiate:IMMediate\n");
            MiVisa.Printf(session, "*OPC?\n");
            while ((res = MiVisa.Scanf(session, "%T", sb)) == MiVisa.VI_ERROR_TMO && timer.ElapsedMilliseconds < 10000)
            {
                Thread.Sleep(10);
            }
            if (res != MiVisa.VI_SUCCESS)
                return false;
            MiVisa.Printf(session, "FETC?\n");
            return MiVisa.Scanf(session, "%T", sb) == MiVisa.VI_SUCCESS
                   && double.TryParse(sb.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out value);
        }

        public String RunTest(int R4M, int SK4M, int G7M, int BU, ref Boolean procFlag, Boolean loop, ref Boolean pauseFlag)
        {
            string error = "";
            if (!pFramePLG.Connected || !pFramePLS.Connected)
            {
                procFlag = false;
                pauseFlag = false;
                return Resources.strConnectGen;
            }
            // With the switch on, the calibration offset of the nearest calibrated frequency is
            // subtracted from the transfer.
            List<double> calFreq = pFramePLS.CalibrationOn && pParams.PLS.CalibFreq?.Count > 0 ? pParams.PLS.CalibFreq : null;
            if (pFramePLS.CalibrationOn && calFreq == null)
            {
                ShowNotify(Resources.strCalWarning, 3000);
            }
            bBrakeTest = false;
            UpdateVars();
            CreateTestData();
            PrepareDevices(true);
            CVariableParam arg = TestData.listVar[0];
            int i = 0;
            for (; i < arg.N && procFlag && !pauseFlag && !bBrakeTest; i++)
            {
                // The fixed quantity has one point, which its indexer returns for every i.
                double freq = pParams.vars[2][i];
                double pwr = pParams.vars[1][i];
                double pOut;
                if (!ReadPower(freq, pwr, out pOut))
                {
                    error = Resources.strErrorTimeout;
                    break;
                }
                double offset = calFreq == null ? 0 : pParams.PLS.CalibData[Enumerable.Range(0, calFreq.Count)
                    .Aggregate((a, b) => Math.Abs(calFreq[b] - freq) < Math.Abs(calFreq[a] - freq) ? b : a)];
                TestData.SetValue((Complex) (pOut - pwr - offset), 0, i, 0, 0, i, 0);
                TestData.SetValue((Complex) pOut, 1, i, 0, 0, i, 0);
            }
            StopTest();
            TestStatus = i == arg.N ? CTestProperties.TestStatus.Finished
                : i > 0 ? CTestProperties.TestStatus.Parted : CTestProperties.TestStatus.NoData;
            procFlag = false;
            return error;
        }

        /// <summary>
        /// Allocates the transfer and output power over the swept quantity of vars, which only
        /// RunTest sets, so results loaded with a profile get the layout they were saved with.
        /// The argument is the power when it has several points, else the frequency.
        /// </summary>
        protected override CTestData CreateTestData()
        {
            status = CTestProperties.TestStatus.NoData;
            TestData = new CTestData();
            TestData.listVar = new CVariableParam[5];
            TestData.listVar[0] = pParams.vars[pParams.vars[1].N > 1 ? 1 : 2];
            TestData.Allocate(2, TestData.listVar[0].N, 0, 0, 0, 0);
            TestData.NamesMeasure[0] = Resources.strNameMeasTR;
            TestData.TypesMeasure[0] = "Comp";
            TestData.NamesMeasure[1] = Resources.strNameMeasPower;
            TestData.TypesMeasure[1] = "P";
            TestData.NamesArg[0] = TestData.listVar[0].sTitle;
            for (int j = 0; j < TestData.listVar[0].N; ++j)
            {
                TestData.xs[0][j] = TestData.listVar[0][j];
            }
            return TestData;
        }

        /// <summary>
        /// Toggled handler of both switches: on opens the connect dialog of that device type,
        /// off disconnects the device.
        /// </summary>
        private void ConnectToPLD(object sender, EventArgs e)
        {
            if (initializationFlag)
            {
                return;
            }
            bBrakeTest = true;
            bool bGen = sender == connectPLG;
            ToggleSwitch switchTemp = (ToggleSwitch) sender;
            if (switchTemp.IsOn)
            {
                using (var fConnect = new FormPLDConnect(bGen ? "SPG;PLG" : "SPS;PLS", this))
                {
                    if (fConnect.ShowDialog() == DialogResult.OK)
                    {
                        if (bGen)
                        {
                            pParams.PLG.LastUsedAddress = fConnect.GetAddress();
                            pParams.PLG.Info = fConnect.GetDevInfo();
                            pFramePLG.SetPLGConnection(true);
                        }
                        else
                        {
                            pParams.PLS.LastUsedAddress = fConnect.GetAddress();
                            pParams.PLS.Info = fConnect.GetDevInfo();
                            pFramePLS.SetPLSConnection(true);
                        }
                    }
                }
                // Cancelled or failed: turning the switch off fires this handler again, and that
                // run takes the disconnect path.
                if (!(bGen ? pFramePLG.Connected : pFramePLS.Connected))
                {
                    switchTemp.IsOn = false;
                    return;
                }
            }
            else if (bGen)
            {
                pFramePLG.SetPLGConnection(false);
                pParams.PLG.LastUsedAddress = pParams.PLG.Info = "";
            }
            else
            {
                pFramePLS.SetPLSConnection(false);
                pParams.PLS.LastUsedAddress = pParams.PLS.Info = "";
            }
            UpdateControls();
        }

        private void ComboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            pFramePLG.SetMode(comboBoxMode.SelectedIndex);
            UpdateRange();
        }

        #region Component Designer code

        private PanelControl panelLeft;
        private Panel panelPLG;
        private Panel panelPLS;
        private LabelControl labelPLG;
        private LabelControl labelPLS;
        private ToggleSwitch connectPLG;
        private ToggleSwitch connectPLS;
        private ComboBoxEdit comboBoxMode;

        private void InitializeComponent()
        {
            this.panelLeft = new DevExpress.XtraEditors.PanelControl();
            this.panelPLG = new System.Windows.Forms.Panel();
            this.panelPLS = new System.Windows.Forms.Panel();
            this.labelPLG = new DevExpress.XtraEditors.LabelControl();
            this.labelPLS = new DevExpress.XtraEditors.LabelControl();
            this.connectPLG = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLS = new DevExpress.XtraEditors.ToggleSwitch();
            this.comboBoxMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            this.panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Width = 310;
            this.panelPLG.Controls.Add(this.labelPLG);
            this.panelPLG.Controls.Add(this.connectPLG);
            this.panelPLG.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPLG.Height = 30;
            this.panelPLG.Name = "panelPLG";
            this.panelPLS.Controls.Add(this.labelPLS);
            this.panelPLS.Controls.Add(this.connectPLS);
            this.panelPLS.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPLS.Height = 30;
            this.panelPLS.Name = "panelPLS";
            this.labelPLG.Location = new System.Drawing.Point(60, 8);
            this.labelPLG.Name = "labelPLG";
            this.labelPLG.AutoSize = true;
            this.labelPLS.Location = new System.Drawing.Point(60, 8);
            this.labelPLS.Name = "labelPLS";
            this.labelPLS.AutoSize = true;
            this.connectPLG.Location = new System.Drawing.Point(6, 4);
            this.connectPLG.Name = "connectPLG";
            this.connectPLG.Properties.ShowText = false;
            this.connectPLG.Size = new System.Drawing.Size(48, 22);
            this.connectPLG.Toggled += new System.EventHandler(this.ConnectToPLD);
            this.connectPLS.Location = new System.Drawing.Point(6, 4);
            this.connectPLS.Name = "connectPLS";
            this.connectPLS.Properties.ShowText = false;
            this.connectPLS.Size = new System.Drawing.Size(48, 22);
            this.connectPLS.Toggled += new System.EventHandler(this.ConnectToPLD);
            this.comboBoxMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMode_SelectedIndexChanged);
            this.Controls.Add(this.panelLeft);
            this.Name = "CTest_PLDGain";
            this.Size = new System.Drawing.Size(800, 500);
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer code

        #region ITestInterface

        UserControl ITestInterface.GetFrame()
        {
            return base.GetFrame();
        }

        CTestData ITestInterface.GetTestData()
        {
            return base.GetTestData();
        }

        void ITestInterface.LoadData(XmlNode node)
        {
            base.LoadData(node);
        }

        bool ITestInterface.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        CTestProperties.TestStatus ITestInterface.TestStatus
        {
            get { return base.TestStatus; }
            set { base.TestStatus = value; }
        }

        void ITestInterface.SetParentForm(IMainForm pForm)
        {
            base.SetParentForm(pForm);
        }

        #endregion ITestInterface

        #region Nested type: CTestParameters

        /// <summary>
        /// Settings of the two frames plus the sweep (vars) that the results are laid out by.
        /// </summary>
        public class CTestParameters : CBaseParam
        {
            public CPLGGainParam PLG = new CPLGGainParam();
            public CPLSGainParam PLS = new CPLSGainParam();
        }

        #endregion
    }
}
