/*
 * A panel that drives a signal generator through VISA. On connect it opens a session at the
 * address stored in a CPLGParam, resets the instrument and reads its frequency and power limits;
 * after that, values typed into two spin editors are sent to the device. The CPLGParam is state
 * shared by the editors and the device: edits write into it, and deviceParamsChange sends it and
 * then overwrites it with the instrument's read-back. The bInit flag blocks device writes while
 * the editors or the connection are being set up. Editor changes and the power button reach the
 * device only once SetPLGConnection has opened a session.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.IO.Ports;
using System.Text;
using System.Globalization;
using TestRTM;
using CommonLib;
using System.Drawing;

namespace Multitest
{
    public class FramePLG : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stays null until BindData is called or SetPLGConnection creates a default object.
        /// </summary>
        CPLGParam pLocData = null;
        /// <summary>
        /// bInit guards against re-entry while setting up; bConnected becomes true only at the end
        /// of a full handshake.
        /// </summary>
        bool bInit, bConnected;
        /// <summary>
        /// A PLGSession of 0 means no open session, and the checks across the class rely on that.
        /// </summary>
        int VisaManager, PLGSession;
        System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager(typeof(Core.Properties.Resources));
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelPower;
        private System.Windows.Forms.ToolTip toolTipFramePLG;
        public DevExpress.XtraEditors.CheckButton checkBoxPower;
        private JalteRen.SpinEditDE spinEditStart;
        private JalteRen.SpinEditDE spinEditPower;
        BaseTest ParentTest;

        public FramePLG(BaseTest parentTest)
        {
            InitializeComponent();
            bInit = bConnected = false;
            ParentTest = parentTest;
            PLGSession = 0;
            MiVisa.GetDefaultRM(out VisaManager);
            spinEditStart.Unit = LocRM.GetString("unitMHZ");
            spinEditPower.Unit = LocRM.GetString("unitDBM");
        }

        public bool Connected
        {
            get { return bConnected; }
        }
        public CPLGParam Data
        {
            get { return pLocData; }
        }

        public void BindData(CPLGParam locData)
        {
            pLocData = locData;
        }

        public void UpdateControls()
        {
            CPLGParam pData = Data;
            // bInit is set so the ValueChanged events raised by assigning MinValue, MaxValue and
            // Value do not send anything to the device.
            if (pData == null || bInit) return;
            bInit = true;
            // Invoke runs the update on the control's UI thread and returns only when it is done,
            // so this method can be called from a non-UI thread.
            this.spinEditStart.Invoke(new Action(() =>
            {
                this.spinEditStart.Unit = LocRM.GetString("unitMHZ");
                this.spinEditStart.MinValue = (decimal)pData.dMinF;
                this.spinEditStart.MaxValue = (decimal)pData.dMaxF;
                // Clamps the stored value into the new range and writes it back. For example, with
                // limits 0 to 26000, a Frequency of 30000 becomes 26000.
                if (pData.Frequency < pData.dMinF || pData.Frequency > pData.dMaxF)
                    pData.Frequency = pData.Frequency < pData.dMinF ? pData.dMinF : pData.dMaxF;
                spinEditStart.Value = (decimal)pData.Frequency;
            }));
            this.spinEditPower.Invoke(new Action(() =>
            {
                this.spinEditPower.Unit = LocRM.GetString("unitDBM");
                this.spinEditPower.MinValue = (decimal)pData.dMinP;
                this.spinEditPower.MaxValue = (decimal)pData.dMaxP;
                if (pData.Power < pData.dMinP || pData.Power > pData.dMaxP)
                    pData.Power = pData.Power < pData.dMinP ? pData.dMinP : pData.dMaxP;
                spinEditPower.Value = (decimal)pData.Power;
            }));
            bInit = false;
        }
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CPLGParam pParam = Data;
            if (pParam == null || bInit) return;

            // Both spin editors share this handler; sender decides which parameter changed.
            if (sender.Equals(spinEditStart))
            {
                // A frequency equal to the stored one sends nothing, while power is resent on
                // every event.
                if ((double)spinEditStart.Value == pParam.Frequency) return;
                pParam.Frequency = (double)spinEditStart.Value;
                deviceParamsChange("freq");
            }
            else if (sender.Equals(spinEditPower))
            {
                pParam.Power = (double)spinEditPower.Value;
                deviceParamsChange("pwr");
            }
        }
        public void ReloadDeviceParameters()
        {
            CPLGParam pParam = Data;
            if (!this.bConnected || pParam == null) return;
            deviceParamsChange("all");
        }

        public void SetPLGConnection(bool bConnection)
        {
            // If nothing is bound, a default object is used, and its LastUsedAddress is an empty
            // string.
            if (Data == null)
                pLocData = new CPLGParam();

            if (bConnection && PLGSession == 0)		// установить соединение
            {
                // bInit stays set during the handshake so editor events cannot send values before
                // the limits are read.
                bInit = true;
                string pStrAdr = pLocData.LastUsedAddress;

                StringBuilder pStrRet = new StringBuilder(1000);
                Application.DoEvents();
                int ret = MiVisa.Open(VisaManager, pStrAdr, 1, 5000, out PLGSession);
                if (ret != MiVisa.VI_SUCCESS)
                {
                    // After a failed open, the first of three listed substrings found in the
                    // address is replaced by its paired value (0x0041 to 0x0040, 0x0043 to 0x0042,
                    // 0x0045 to 0x0044), and the open is retried once.
                    if (pStrAdr.Contains("0x0041") || pStrAdr.Contains("0x0043") || pStrAdr.Contains("0x0045"))
                    {
                        if (pStrAdr.Contains("0x0041"))
                            pStrAdr = pStrAdr.Replace("0x0041", "0x0040");
                        else if (pStrAdr.Contains("0x0043"))
                            pStrAdr = pStrAdr.Replace("0x0043", "0x0042");
                        else if (pStrAdr.Contains("0x0045"))
                            pStrAdr = pStrAdr.Replace("0x0045", "0x0044");
                        ret = MiVisa.Open(VisaManager, pStrAdr, 1, 5000, out PLGSession);
                    }
                }
                if (ret != MiVisa.VI_SUCCESS)
                {
                    bConnected = bInit = false;
                    MiVisa.Close(PLGSession);
                    return;
                }
                #region Проверка ответа
                // Stores the address that actually opened, so a swapped address is tried first
                // next time.
                pLocData.LastUsedAddress = pStrAdr;

                double value = 0;
                MiVisa.Printf(PLGSession, "*RST\n");
                MiVisa.Printf(PLGSession, "*CLS\n");
                // Unchecking fires checkBoxPower_CheckedChanged, which now sees an open session
                // and sends the output-off command if the state changes.
                this.checkBoxPower.Checked = false;
                
                // The reply must contain INT or EXT; otherwise the session is closed, reset to 0,
                // and the connection is refused.
                MiVisa.Queryf(PLGSession, "SOURce:ROSCillator:SOURce?\n", "%T", pStrRet);
                if (string.IsNullOrWhiteSpace(pStrRet.ToString()) ||
                    (!pStrRet.ToString().Contains("INT") && !pStrRet.ToString().Contains("EXT")))
                {
                    bConnected = bInit = false;
                    MiVisa.Close(PLGSession);
                    PLGSession = 0;
                    return;
                }
                // Each SYSTem:ERRor? reply is read into the buffer and not examined.
                MiVisa.Queryf(PLGSession, "SYSTem:ERRor?\n", "%T", pStrRet);
                MiVisa.Printf(PLGSession, "SOURce:ROSCillator:SOURce INTernal\n");
                MiVisa.Queryf(PLGSession, "SYSTem:ERRor?\n", "%T", pStrRet);
                CPLGParam pData = Data;
                {
                    // Frequency limits arrive in Hz and are scaled by 1e-6 to MHz, so a reply of
                    // 2.6e10 gives dMaxF 26000. Power limits are stored unchanged, and a reply
                    // that fails en-US parsing keeps the previous limit.
                    MiVisa.Queryf(PLGSession, "FREQ? MAX\n", "%T", pStrRet);
                    if (double.TryParse(pStrRet.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out value))
                        pData.dMaxF = value * 1e-6;
                    MiVisa.Queryf(PLGSession, "FREQ? MIN\n", "%T", pStrRet);
                    if (double.TryParse(pStrRet.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out value))
                        pData.dMinF = value * 1e-6;
                    MiVisa.Queryf(PLGSession, "POW? MAX\n", "%T", pStrRet);
                    if (double.TryParse(pStrRet.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out value))
                        pData.dMaxP = value;
                    MiVisa.Queryf(PLGSession, "POW? MIN\n", "%T", pStrRet);
                    if (double.TryParse(pStrRet.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out value))
                        pData.dMinP = value;
                }
                MiVisa.Queryf(PLGSession, "SYSTem:ERRor?\n", "%T", pStrRet);
                deviceParamsChange("all");
                bInit = false;
                // With bInit cleared, this clamps the stored values into the limits just read and
                // shows them; bConnected is set only after this.
                UpdateControls();
                bConnected = true;
                return;
                #endregion
            }
            else if (!bConnection && PLGSession != 0)		// разорвать соединение
            {
                // Closing resets the handle to 0; every path that does not finish a connect ends
                // with bConnected false.
                MiVisa.Close(PLGSession);
                Application.DoEvents();
                PLGSession = 0;
            }
            bConnected = false;
        }
        /// <summary>
        /// param is "freq", "pwr" or "all". Each write is followed by a query whose parsed reply
        /// replaces the stored value; for example, a read-back of 1.0005e9 stores Frequency 1000.5.
        /// The spin editors are not refreshed here.
        /// </summary>
        private void deviceParamsChange(string param)
        {
            CPLGParam pParam = Data;
            if (PLGSession == 0 || pParam == null || bInit) return;

            StringBuilder pStr = new StringBuilder(1000);
            if (param == "all")
            {
                // Only "all" first sets both frequency and power to fixed mode before sending
                // values.
                MiVisa.Printf(PLGSession, "FREQ:MODE FIX\n");
                MiVisa.Printf(PLGSession, "POW:MODE FIX\n");
            }
            if (param == "all" || param == "freq")
            {
                MiVisa.Printf(PLGSession, "FREQ %lf MHz\n", pParam.Frequency);
                MiVisa.Queryf(PLGSession, "FREQ?\n", "%T", pStr);
                double output = 0;
                if (double.TryParse(pStr.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out output))
                    pParam.Frequency = output * 1e-6; //Hz -> MHz
            }
            if (param == "all" || param == "pwr")
            {
                // Power is sent as a bare number with no unit, unlike frequency, which is sent in
                // MHz.
                MiVisa.Printf(PLGSession, "POW %lf\n", pParam.Power);
                MiVisa.Queryf(PLGSession, "POW?\n", "%T", pStr);
                double output = 0;
                if (double.TryParse(pStr.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out output))
                    pParam.Power = output;
            }
            MiVisa.Queryf(PLGSession, "SYSTem:ERRor?\n", "%T", pStr);
        }
        private void checkBoxPower_CheckedChanged(object sender, EventArgs e)
        {
            // With no session the button is forced off; that assignment fires this handler again,
            // which takes the same path and returns.
            if (PLGSession == 0)
            {
                checkBoxPower.Checked = false;
                checkBoxPower.Image = Core.Properties.Resources.power_off_16;
                return;
            }

            if (checkBoxPower.Checked)
            {
                MiVisa.Printf(PLGSession, "OUTPut:STATe ON\n");
            }
            else
            {
                MiVisa.Printf(PLGSession, "OUTPut:STATe OFF\n");
            }
            // The icon follows the checked state after the command has been sent.
            this.checkBoxPower.Image = checkBoxPower.Checked ? Core.Properties.Resources.power_on_16 : Core.Properties.Resources.power_off_16;

        }
        /// <summary>
        /// Turns output on by checking the button on its UI thread, so checkBoxPower_CheckedChanged
        /// sends the command; nothing happens when no data is bound.
        /// </summary>
        public void RunTest()
        {
            if (Data == null) return;
            if (!checkBoxPower.Checked)
                this.checkBoxPower.Invoke(new Action(() =>
                {
                    checkBoxPower.Checked = true;
                }));
        }
        private void LockControls(bool state)
        {
            this.spinEditPower.Enabled = state;
            this.spinEditStart.Enabled = state;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramePLG));
            this.labelPower = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.toolTipFramePLG = new System.Windows.Forms.ToolTip();
            this.spinEditPower = new JalteRen.SpinEditDE();
            this.checkBoxPower = new DevExpress.XtraEditors.CheckButton();
            this.spinEditStart = new JalteRen.SpinEditDE();
            this.SuspendLayout();
            // 
            // labelPower
            // 
            resources.ApplyResources(this.labelPower, "labelPower");
            this.labelPower.Name = "labelPower";
            this.toolTipFramePLG.SetToolTip(this.labelPower, resources.GetString("labelPower.ToolTip"));
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            this.toolTipFramePLG.SetToolTip(this.labelStart, resources.GetString("labelStart.ToolTip"));
            // 
            // spinEditPower
            // 
            resources.ApplyResources(this.spinEditPower, "spinEditPower");
            this.spinEditPower.DecimalPlaces = 2;
            this.spinEditPower.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.spinEditPower.MinValue = new decimal(new int[] { 70, 0, 0, -2147483648 });
            this.spinEditPower.Name = "spinEditPower";
            this.spinEditPower.Step = new decimal(new int[] { 1, 0, 0, 0 });
            this.toolTipFramePLG.SetToolTip(this.spinEditPower, resources.GetString("spinEditPower.ToolTip"));
            this.spinEditPower.Unit = "dBm";
            this.spinEditPower.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditPower.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // checkBoxPower
            // 
            resources.ApplyResources(this.checkBoxPower, "checkBoxPower");
            this.checkBoxPower.ImageOptions.Image = Core.Properties.Resources.power_off_16;
            this.checkBoxPower.Name = "checkBoxPower";
            this.toolTipFramePLG.SetToolTip(this.checkBoxPower, resources.GetString("checkBoxPower.ToolTip"));
            this.checkBoxPower.CheckedChanged += new System.EventHandler(this.checkBoxPower_CheckedChanged);
            // 
            // spinEditStart
            // 
            resources.ApplyResources(this.spinEditStart, "spinEditStart");
            this.spinEditStart.DecimalPlaces = 3;
            this.spinEditStart.MaxValue = new decimal(new int[] { 20000, 0, 0, 0 });
            this.spinEditStart.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditStart.Name = "spinEditStart";
            this.spinEditStart.PowMiddle = 0;
            this.spinEditStart.PowTop = 3;
            this.spinEditStart.Step = new decimal(new int[] { 100, 0, 0, 0 });
            this.toolTipFramePLG.SetToolTip(this.spinEditStart, resources.GetString("spinEditStart.ToolTip"));
            this.spinEditStart.Unit = "МГц";
            this.spinEditStart.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditStart.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // FramePLG
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxPower);
            this.Controls.Add(this.labelPower);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.spinEditStart);
            this.Controls.Add(this.spinEditPower);
            this.Name = "FramePLG";
            this.toolTipFramePLG.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// Holds the generator settings: frequency and its limits in MHz, power and its limits as plain
    /// numbers. On connect the limits are replaced by values read from the device.
    /// </summary>
    public class CPLGParam
    {
        public double Frequency, Power;
        public double dMinP, dMinF, dMaxP, dMaxF;
        string info;

        string lastUsedAddress;

        public CPLGParam()
        {
            this.Frequency = this.Power = 0.0;
            this.dMinP = -70;
            this.dMinF = 0;
            this.dMaxP = 30;
            this.dMaxF = 26000; //26000=26ГГц
            this.info = "";
            this.lastUsedAddress = "";
        }
        public string LastUsedAddress
        {
            get { return this.lastUsedAddress; }
            set { this.lastUsedAddress = value; }
        }
        public string Info
        {
            get { return this.info; }
            set { this.info = value; }
        }
    }
}
