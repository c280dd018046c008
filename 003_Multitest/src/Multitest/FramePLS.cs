/*
 * Drives one VISA instrument session. It opens the instrument at the bound CPLSParam address,
 * reads the frequency range and sends frequency and averaging settings as the user edits the two
 * controls. BindData must come before SetPLSConnection and UpdateControls, which read the bound
 * object. RunTest then starts a Measuring thread that triggers a measurement, waits for completion
 * and fetches the reading into dValue, exposed through Value. The mutex keeps a frequency change
 * from interleaving with a measuring cycle, and bInit keeps the change handlers silent while
 * UpdateControls fills the controls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace Multitest
{
    public partial class FramePLS : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Last fetched reading; -999.111 until a fetch succeeds and again after the measuring loop
        /// ends.
        /// </summary>
        private double dValue;

        private bool bConnected;
        private bool bInit;
        /// <summary>
        /// Both marks and stops the measuring loop: Measuring checks it each cycle and while
        /// waiting for a reply; UpdateControls disables the controls while it is set.
        /// </summary>
        private bool bRun;

        /// <summary>
        /// Default resource manager opened once in the constructor and used for every Open.
        /// </summary>
        private int VisaManager;
        public Thread pThread;
        /// <summary>
        /// Milliseconds Measuring sleeps between cycles; 50 by default.
        /// </summary>
        private int updInterval;
        /// <summary>
        /// Open session handle; 0 means not connected, and every method that talks to the device
        /// returns early on 0.
        /// </summary>
        private int PLSSession;

        

        /// <summary>
        /// Held by Measuring for a whole cycle and by ChangeDeviceFrequency for its write and
        /// read-back.
        /// </summary>
        private Mutex mut;
        private CPLSParam pLocData;
        BaseTest ParentTest;
        /// <summary>
        /// Indexed by AvgMode; entry 0 is never sent, because mode 0 switches on automatic counting
        /// instead.
        /// </summary>
        string[] avgModeValues = { "AUTO", "1", "16", "32", "64", "128", "256", "512", "1024" };

        private System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager(typeof(Core.Properties.Resources));

        public FramePLS(BaseTest parentTest)
        {
            InitializeComponent();
            ParentTest = parentTest;
            // Fires the change handler, which returns at once since no data is bound and no
            // session is open.
            comboBoxAverVal.SelectedIndex = 0;
            PLSSession = 0;
            MiVisa.GetDefaultRM(out VisaManager);
            dValue = -999.111;
            bConnected = bRun = bInit = false;
            spinEditFreq.Unit = LocRM.GetString("unitMHZ");
            updInterval = 50;
            mut = new Mutex();         
        }
        #region Properties
        public bool Connected
        {
            get { return bConnected; }
        }

        public CPLSParam Data
        {
            get { return pLocData; }
        }

        public double Value
        {
            // When disconnected, returns the same -999.111 value Measuring leaves when it stops.
            get { return bConnected ? dValue : -999.111; }
        }
        #endregion
        #region Functions
        public void BindData(CPLSParam locData)
        {
            pLocData = locData;
        }

        public int Interval
        {
            get { return updInterval; }
            set { updInterval = value; }
        }
        public bool Running
        {
            get { return bRun; }
            set { bRun = value; }
        }

        public void UpdateControls()
        {
            CPLSParam pData = Data;
            if (pData == null)
                return;
            // bInit stays true across both Invoke calls, so the ValueChanged and
            // SelectedIndexChanged handlers fired by these assignments return without sending
            // commands.
            bInit = true;
            // Invoke runs the block on the UI thread and waits, so this method can be called from
            // a worker thread.
            spinEditFreq.Invoke(new Action(() =>
            {
                spinEditFreq.Unit = LocRM.GetString("unitMHZ");
                spinEditFreq.MinValue = (decimal)pData.dMinF;
                spinEditFreq.MaxValue = (decimal)pData.dMaxF;

                // Clamps the bound Freq into range before display. For example, with a range of 10
                // to 18000 MHz and Freq 20000, Freq becomes 18000.
                if (pData.Freq < pData.dMinF)
                    pData.Freq = pData.dMinF;
                else 
                    if (pData.Freq > pData.dMaxF)
                        pData.Freq = pData.dMaxF;

                spinEditFreq.Value = (decimal)pData.Freq;
                // Settings can't be edited while measuring.
                spinEditFreq.Enabled = !bRun;
            }
            ));

            comboBoxAverVal.Invoke(new Action (() =>
            {
                comboBoxAverVal.SelectedIndex = pData.AvgMode;
                comboBoxAverVal.Enabled = !bRun;
            }
            ));
            

            bInit = false;
        }

        public void ReloadDeviceParameters()
        {
            // Sends the bound averaging mode and frequency again; does nothing when not connected.
            if (!bConnected)
                return;           
            ChangeDeviceMode();
            ChangeDeviceFrequency();            
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CPLSParam pData = Data;
            if (PLSSession == 0 || pData == null || bInit)
                return;
            // An unchanged value sends nothing.
            if ((double)spinEditFreq.Value == pData.Freq)
                return;

            pData.Freq = (double)spinEditFreq.Value;
            ChangeDeviceFrequency();
            pLocData.bChanged = true;
        }
        public void SetPLSConnection(bool bConnection)
        {
            // Clearing bRun first makes any running Measuring loop exit.
            bRun = false;
            // Connects only when asked to and no session is open; otherwise, including a true
            // argument with a session already open, control falls to the close path below.
            if (bConnection && PLSSession == 0)
            {
                double tmpVal;                
                StringBuilder retBuffr = new StringBuilder(1000);
                Application.DoEvents();
                CPLSParam pData = Data;

                if (pData == null)
                    pData = new CPLSParam();


                // Opens with a 5000 ms timeout; after success the I/O timeout is raised to 10000
                // ms.
                if (MiVisa.Open(VisaManager, pData.LastUsedAddres, 1, 5000, out PLSSession)==0)
                {
                    MiVisa.SetAttribute(PLSSession, MiVisa.ObjectAttrs.VI_ATTR_TMO_VALUE, 10000);

                    // Each step runs only if the earlier ones succeeded; any failure skips to
                    // closing the session and leaves bConnected false.
                    if (CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "*RST\n")) == 0 &&
                        CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "*CLS\n")) == 0 &&
                        CommonLib.Errors.CheckResult(MiVisa.Queryf(PLSSession, "SENS:FREQ? MAX\n", "%T", retBuffr)) == 0 &&
                        Double.TryParse(retBuffr.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out tmpVal))
                    {
                        // The device reports Hz and the factor 1e-6 stores MHz; a reply of 2.6E10
                        // gives 26000.
                        pData.dMaxF = tmpVal * 1.0E-6;
                        if (CommonLib.Errors.CheckResult(MiVisa.Queryf(PLSSession, "SENS:FREQ? MIN\n", "%T", retBuffr)) == 0 &&
                            Double.TryParse(retBuffr.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out tmpVal))
                        {
                            pData.dMinF = tmpVal * 1.0E-6;

                            CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "INITiate:CONTinuous OFF\n"));
                            CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "TRIG:SOUR IMM\n"));
                            // Freq in MHz is sent as Hz, then read back so Freq holds the value
                            // the instrument accepted; 1000 MHz goes out as 1e9, and a reply of
                            // 1E9 gives 1000 again.
                            CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "FREQ %lf\n", pData.Freq * 1.0E6));                            
                            CommonLib.Errors.CheckResult(MiVisa.Queryf(PLSSession, "FREQ?\n", "%T", retBuffr));
                            if (Double.TryParse(retBuffr.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out tmpVal))
                                pData.Freq = tmpVal * 1.0E-6;
                            // bConnected is set only after the controls show the queried range and
                            // frequency.
                            UpdateControls();
                            bConnected = true;
                            return;
                        }                       
                    }                
                }

            }
            // Reached on disconnect or on any failed connect step.
            if (PLSSession != 0)
                MiVisa.Close(PLSSession);
            Application.DoEvents();
            PLSSession = 0;
            bConnected = false;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CPLSParam pData = Data;
            if (PLSSession == 0 || pData == null|| bInit)
                return;
            // Both SelectedIndexChanged and SelectedValueChanged call this handler; the equality
            // check keeps one change from sending the command twice.
            if (pData.AvgMode == comboBoxAverVal.SelectedIndex)
                return;

            pData.AvgMode = comboBoxAverVal.SelectedIndex;            
            ChangeDeviceMode();
        }

        private void ChangeDeviceMode()
        {
            CPLSParam pData = Data;           

            if (PLSSession == 0 || pData == null)
                return;

            // AvgMode 0 turns on automatic counting; AvgMode 3, for example, sends a count of 32.
            if (pData.AvgMode == 0)
            {
                CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "SENSE:AVER:COUN:AUTO ON\n"));
                return;
            }
            CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "SENSE:AVER:COUN %s\n", avgModeValues[pData.AvgMode]));
        }

        private void ChangeDeviceFrequency()
        {
            StringBuilder retBuffr = new StringBuilder(1000);
            CPLSParam pData = Data;
            double tmpVal;
            
            if (PLSSession == 0 || pData == null)
                return;
            // Waits for any measuring cycle in progress, so the set and the FREQ? query aren't
            // mixed with trigger and fetch traffic.
            mut.WaitOne();

            // Here the frequency goes out in MHz with an explicit unit; the reply is still in Hz
            // and is converted back.
            CommonLib.Errors.CheckResult(MiVisa.Printf(PLSSession, "SENSe:FREQuency %lf MHz\n", pData.Freq));
            CommonLib.Errors.CheckResult(MiVisa.Queryf(PLSSession, "FREQ?\n", "%T", retBuffr));
            if (Double.TryParse(retBuffr.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out tmpVal))
                pData.Freq = tmpVal * 1.0E-6;
            mut.ReleaseMutex();
        }

        /// <summary>
        /// Waits for any previous measuring thread to leave its running or waiting state before
        /// starting a new one, so only one thread polls the session. Clearing bRun before the wait
        /// is what lets the old thread exit.
        /// </summary>
        public void RunTest()
        {
            // Without a session nothing starts and the thread reference is dropped.
            if (PLSSession == 0)
            {
                bRun = false;
                pThread = null;
                return;
            }
            bRun = false;

            if (pThread != null)
            {
                while (pThread.ThreadState == ThreadState.Running || pThread.ThreadState == ThreadState.WaitSleepJoin)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            bRun = true;
            pThread = null;        
            pThread = new Thread(Measuring);
            pThread.Start();
        }

        void Measuring()
        {
            StringBuilder retBuffr = new StringBuilder(1000);
            bRun = true;
            try
            {
                // Each pass takes the mutex, triggers, waits for the *OPC? reply, fetches,
                // releases the mutex and sleeps Interval ms.
                while (PLSSession!=0 && bRun)
                {
                    mut.WaitOne();
                    // bRun may have been cleared while this thread waited for the mutex; the cycle
                    // then ends without sending commands.
                    if (bRun)
                    {
                        // Continuous initiation was turned off at connect, so each INIT:IMM starts
                        // one measurement, and *OPC? replies once it completes.
                        MiVisa.Printf(PLSSession, "INITiate:IMMediate\n");
                        MiVisa.Printf(PLSSession, "*OPC?\n");
                        bool bCanRead = true;
                        do
                        {
                            int res = MiVisa.Scanf(PLSSession, "%T", retBuffr);
                            bCanRead = false;
                            // A timeout is retried every 10 ms until a reply arrives. The other
                            // listed code stops the loop.
                            if (res == MiVisa.VI_ERROR_TMO)
                            {
                                Thread.Sleep(10);
                                bCanRead = true;
                            }
                            if (res == -1073807360)
                                bRun = false;
                        }
                        while (bCanRead && bRun);

                        // Skipped when stopped during the wait, so no FETC? is sent after a stop
                        // request.
                        if (PLSSession != 0 && bRun)
                        {
                            MiVisa.Printf(PLSSession, "FETC?\n");
                            MiVisa.Scanf(PLSSession, "%T", retBuffr);
                            double tmpVal;
                            // Only a parsed number replaces dValue; an unparsable reply keeps the
                            // previous reading.
                            if (bRun && Double.TryParse(retBuffr.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out tmpVal))
                                dValue = tmpVal;
                        }                        
                    }
                    else bRun = false;
                    // Released every cycle by the same thread that took it, giving
                    // ChangeDeviceFrequency a turn between measurements.
                    mut.ReleaseMutex();
                    Application.DoEvents();
                    if (bRun)
                        Thread.Sleep(updInterval);
                }
                bRun = false;
                // Leaving the loop resets the reading, so a stopped frame doesn't keep reporting
                // its last number.
                dValue = -999.111;
            }
            catch (ThreadAbortException)
            { }
        }
        #endregion
    }
}
