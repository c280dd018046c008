/*
 * Hosts four PLG device frames and four PLS device frames in an accordion, plots the PLS readings
 * live on a four-series chart, and turns the part of that chart selected in the range control into
 * TestData. Each header toggle switch starts Connect on a worker thread, which opens a device
 * dialog and binds the chosen address into pParams. RunTest calls PrepareDevices(true), polls
 * every connected PLS frame's Value about every 100 ms, and appends one point per series with the
 * argument stepping by 0.1. When it stops, it calls StopTest and then UpdateResultData. Serialize
 * and Deserialize round-trip pParams through XmlSerializer, and Deserialize reconnects slots whose
 * saved address is still listed. The fields bBrakeTest, bNeedClear, argument and
 * initializationFlag are shared across these paths and control when loops stop, when the chart
 * clears and when toggle events are ignored.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CommonLib;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using ComplexNumbers;
using MeldeVex;
using TestRTM;
using Convert = System.Convert;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace Multitest
{
    public class CTest_PLDMonitoring : BaseTest, ITestInterface
    {
        /// <summary>
        /// Given to every PLS frame as its Interval in the constructor; this class reads it nowhere
        /// else.
        /// </summary>
        private const int Interval = 50;
        /// <summary>
        /// Holds the four PLG and four PLS parameter sets, the measurement list and the variables;
        /// Deserialize replaces the whole object, so the frames must be rebound (UpdateControls)
        /// afterwards.
        /// </summary>
        private CTestParameters pParams;
        /// <summary>
        /// When true, the next PrepareDevices(true) resets argument to 0 and empties every series;
        /// it is set again by Connect and by a stop that found no PLS frame running.
        /// </summary>
        private bool bNeedClear = true;
        /// <summary>
        /// Slot i of this array is drawn from PLS frame i; the four series come from the designer.
        /// </summary>
        private Series[] chartSeries = new Series[4];//array of charts
        /// <summary>
        /// Number of in-range points of the last connected series that had any; it becomes the
        /// point count N of variable 5.
        /// </summary>
        private int dataCount;
        /// <summary>
        /// Latest reading per PLS slot, with -999.111 meaning no reading or not connected.
        /// </summary>
        private double[] val = new double[4];
        /// <summary>
        /// Per-series count of points that fall inside the range control selection.
        /// </summary>
        private int[] cnt = new int[4];
        private List<FramePLG> pFramePLG = new List<FramePLG>();
        private List<FramePLS> pFramePLS = new List<FramePLS>();
        /// <summary>
        /// Worker running Connect; UpdateControls spins until it has finished.
        /// </summary>
        private Thread threadConnect;
        private readonly ResourceManager LocRM = new ResourceManager(typeof (TestPLDMonitoring.Properties.Resources));
        /// <summary>
        /// X value of the next plotted point; it rises 0.1 per cycle and is rounded to one decimal
        /// so repeated additions stay at 0.3 rather than 0.30000000000000004.
        /// </summary>
        private double argument = 0;
        /// <summary>
        /// Setting this ends the RunTest loop; while it is true (no test running), range and
        /// mouse-up changes recompute the results.
        /// </summary>
        private bool bBrakeTest = false;
        /// <summary>
        /// True while a mouse button is held on the chart, so range changes made by dragging do not
        /// recompute the results until release.
        /// </summary>
        private bool bMouseDown;
        /// <summary>
        /// True while Deserialize flips the switches itself, so the Toggled handlers it triggers
        /// are ignored in Connect.
        /// </summary>
        private bool initializationFlag;
        /// <summary>
        /// Skin applied to the connect dialogs opened from Connect.
        /// </summary>
        private string sSkinName;

        public CTest_PLDMonitoring()
        {
            InitializeComponent();
            pParams = new CTestParameters();
            // The designer sets a SwiftPlotDiagram, so this cast is expected to succeed.
            SwiftPlotDiagram diagram = chartControl1.Diagram as SwiftPlotDiagram;
            diagram.AxisY.Title.Visibility = DefaultBoolean.True;
            diagram.AxisY.Title.Text = LocRM.GetString("CaptionY");
            diagram.AxisX.Title.Text = LocRM.GetString("CaptionX");
            chartControl1.LegendItemChecked += this.Chart_LegendItemChecked;
            // Settings for all series
            for (int i = 0; i < 4; i++)
            {
                // Default names are the localized prefix plus the 1-based slot, for example slot 0
                // becomes prefix + "1"; the same pattern restores a slot's name whenever it
                // disconnects.
                pParams.PLG[i].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), i + 1);
                pParams.PLS[i].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), i + 1);
                pFramePLG.Add(new FramePLG(this));
                pFramePLS.Add(new FramePLS(this));
                pFramePLS[i].Interval = Interval;
                chartSeries[i] = chartControl1.Series[i];
                chartSeries[i].CheckableInLegend = true;
                // Legends show the PLS names but stay hidden until that slot's PLS frame connects.
                chartSeries[i].LegendText = pParams.PLS[i].Info;
                chartSeries[i].ArgumentScaleType = ScaleType.Numerical;
                chartSeries[i].ValueScaleType = ScaleType.Numerical;
                chartSeries[i].ShowInLegend = false;
            }
            AccordionContentContainer container1 = accordionPLGContainer1;
            AccordionContentContainer container2 = accordionPLGContainer2;
            // The chained assignments give all four PLG containers the height of the first PLG
            // frame.
            int height = accordionPLGContainer3.Height = accordionPLGContainer4.Height = pFramePLG[0].Height;
            int tmp = accordionPLGContainer2.Height = height;
            container1.Height = tmp;
            container1 = accordionPLSContainer1;
            container2 = accordionPLSContainer2;
            // The same sizing for the four PLS containers, taken from the first PLS frame.
            height = accordionPLSContainer3.Height = accordionPLSContainer4.Height = pFramePLS[0].Height;
            tmp = accordionPLSContainer2.Height = height;
            container1.Height = tmp;

            //Frame settings
            pFramePLG[0].Parent = accordionPLGContainer1;
            // Frame n goes into the container with the same number, so slot index, frame and
            // accordion element all line up.
            pFramePLG[1].Parent = accordionPLGContainer2;
            pFramePLG[2].Parent = accordionPLGContainer3;
            pFramePLG[3].Parent = accordionPLGContainer4;
            pFramePLS[0].Parent = accordionPLSContainer1;
            pFramePLS[1].Parent = accordionPLSContainer2;
            pFramePLS[2].Parent = accordionPLSContainer3;
            pFramePLS[3].Parent = accordionPLSContainer4;
            for (int i = 0; i < 4; i++)
            {
                FramePLG frame = pFramePLG[i];
                FramePLS frameH = pFramePLS[i];
                // Both frames of each slot fill their container.
                DockStyle dock = frame.Dock = frameH.Dock = DockStyle.Fill;
            }
        }

        public override void ChangeLookAndFill(string newSkinName)
        {
            // Besides the global skin, the name is kept so that connect dialogs opened later on
            // the worker thread use the same skin.
            UserLookAndFeel.Default.SkinName = newSkinName;
            sSkinName = newSkinName;
        }

        /// <summary>
        /// Assumes every series uses a SwiftPlotSeriesView, as the designer sets; with no series
        /// nothing changes.
        /// </summary>
        public override void ChangeChartSeriesWidth(int newWidth)
        {
            if(chartControl1 != null && chartControl1.Series.Count > 0)
            {
                foreach(Series seriesAR in chartControl1.Series)
                {
                    ((SwiftPlotSeriesView) seriesAR.View).LineStyle.Thickness = newWidth;
                }
            }
        }

        /// <summary>
        /// Reports whether an address is taken by any connected PLG or PLS frame. A null or empty
        /// address counts as busy, which is how Deserialize skips slots saved without an address.
        /// </summary>
        public override bool GetDeviceBusyState(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return true;
            }
            for (int i = 0; i < 4; i++)
            {
                if (pFramePLG[i].Connected && pParams.PLG[i].LastUsedAddress == address
                    || pFramePLS[i].Connected && pParams.PLS[i].LastUsedAddres == address)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the connected frame using the removed address, switches its toggle off and shows a
        /// message. If several frames match, the last one in slot order wins; with no match nothing
        /// happens.
        /// </summary>
        public override void DeviceRemovedFromUSB(string address)
        {
            ToggleSwitch switchTemp = null;
            string devInfo = "";
            for (int i = 0; i < 4; i++)
            {
                if (pFramePLG[i].Connected && pParams.PLG[i].LastUsedAddress == address)
                {
                    devInfo = pParams.PLG[i].Info;
                    // Each accordion group interleaves elements and separators, so slot i sits at
                    // child index i*2; for example slot 2 is index 4, accordionControlElementPLG3.
                    switchTemp = accordionControl1.Elements[0].Elements[i * 2].HeaderControl as ToggleSwitch;
                }
                else if (pFramePLS[i].Connected && pParams.PLS[i].LastUsedAddres == address)
                {
                    devInfo = pParams.PLS[i].Info;
                    switchTemp = accordionControl1.Elements[1].Elements[i * 2].HeaderControl as ToggleSwitch;
                }
            }
            if(switchTemp == null)
                return;
            // Ends any running RunTest loop; switching the toggle off raises its Toggled event,
            // which runs the disconnect path in Connect for this slot.
            bBrakeTest = true;
            // Invoke marshals the change onto the UI thread because this may be called from
            // another thread.
            switchTemp.Invoke(new Action(() => switchTemp.IsOn = false));
            if (Visible)
            {
                XtraMessageBox.Show(string.Format("{0}: {1}", devInfo, LocRM.GetString("strUSBDisconnected")), GetCaption());
            }
        }

        public StateBSVCHK GetBSVCHK()
        {
            return null;
        }

        public string GetCaption()
        {
            return LocRM.GetString("strTestCaption");
        }

        public string GetLicensedOptions()
        {
            return "";
        }

        public string GetName()
        {
            // Short identifier of this test, distinct from the localized caption.
            return "PLD";
        }


        /// <summary>
        /// Unlocks the switches and stops all running devices through the non-busy path of
        /// PrepareDevices.
        /// </summary>
        public void StopTest()
        {
            PrepareDevices(false);
        }

        private void Chart_LegendItemChecked(object sender, LegendItemCheckedEventArgs e)
        {
            if (initializationFlag)
            {
                return;
            }
        }

        /// <summary>
        /// With Busy true, it locks the eight switches, reloads and starts every connected frame,
        /// and clears the chart when bNeedClear is set. With Busy false, it unlocks the switches,
        /// stops running PLS frames, powers off PLG frames and makes sure bBrakeTest is set.
        /// </summary>
        private void PrepareDevices(bool Busy)
        {
            for (int i = 1; i < 5; i++)
            {
                // The switches are found by name, connectPLS1 to connectPLS4 and connectPLG1 to
                // connectPLG4, and indexing [0] throws if a name is missing, so renaming a switch
                // must change these strings too.
                Control temp = Controls.Find(string.Format("connectPLS{0}", i), true)[0];
                ToggleSwitch switchTemp = temp as ToggleSwitch;
                if (switchTemp != null)
                {
                    // Invoke is used because PrepareDevices runs from RunTest, which may not be on
                    // the UI thread.
                    switchTemp.Invoke(new Action(() => switchTemp.ReadOnly = Busy));
                }
                switchTemp = null;
                switchTemp = Controls.Find(string.Format("connectPLG{0}", i), true)[0] as ToggleSwitch;
                if (switchTemp != null)
                {
                    switchTemp.Invoke(new Action(() => switchTemp.ReadOnly = Busy));
                }
            }
            if (!Busy)
            {
                bool allStop = true;
                foreach (FramePLS pls in pFramePLS)
                {
                    if (pls.Connected && pls.Running)
                    {
                        pls.Running = false;
                        if (pls.pThread != null)
                        {
                            // Waits for the frame's worker to leave Running or WaitSleepJoin,
                            // pumping messages every 10 ms so a worker that marshals onto the UI
                            // thread can still finish.
                            while (pls.pThread.ThreadState == System.Threading.ThreadState.Running || pls.pThread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                            {
                                Application.DoEvents();
                                Thread.Sleep(10);
                            }
                            pls.pThread = null;
                        }
                        // A stopped PLS frame leaves bNeedClear untouched, so the next start
                        // continues the existing chart; only a stop with nothing running requests
                        // a clear.
                        allStop = false;
                    }
                }
                foreach (FramePLG plg in pFramePLG)
                {
                    if (plg.Connected && plg.checkBoxPower.Checked)
                    {
                        // Unchecking the power box on its own thread switches a powered PLG off.
                        plg.checkBoxPower.Invoke(new Action(() => plg.checkBoxPower.Checked = false));
                    }
                }
                if(!bBrakeTest)
                {
                    bBrakeTest = true;
                }
                if (allStop)
                {
                    bNeedClear = true;
                }
                return;
            }
            // Start path: PLG frames are started before PLS frames, each with freshly reloaded
            // parameters.
            foreach (FramePLG plg in pFramePLG)
            {
                if (plg.Connected)
                {
                    plg.ReloadDeviceParameters();
                    plg.RunTest();
                }
            }
            foreach (FramePLS pls in pFramePLS)
            {
                if (pls.Connected)
                {
                    pls.ReloadDeviceParameters();
                    pls.RunTest();
                }
            }
            // Without a pending clear, a restart keeps the old points and the current argument.
            if (!bNeedClear) 
                return;
            argument = 0;
            SwiftPlotDiagram diagram = chartControl1.Diagram as SwiftPlotDiagram;
            // Adjusting axis and zoom on start test
            diagram.AxisX.WholeRange.Auto = true;
            diagram.AxisX.VisualRange.Auto = true;
            diagram.AxisY.VisualRange.Auto = true;
            diagram.AxisY.WholeRange.Auto = true;
            chartControl1.Invoke(new Action(() =>
            {
                // The crosshair header shows the argument with two decimals followed by the
                // localized unit.
                chartControl1.CrosshairOptions.GroupHeaderPattern = "{A:F2} " + LocRM.GetString("unitS");
                for (int i = 0; i < 4; i++)
                {
                    // BeginUpdate/EndUpdate wrap the clear so the chart redraws once per series.
                    chartSeries[i].Points.BeginUpdate();
                    chartSeries[i].Points.Clear();
                    chartSeries[i].ArgumentScaleType = chartSeries[i].ValueScaleType = ScaleType.Numerical;
                    // Crosshair labels use the PLS slot name, for example "name: 12.34".
                    chartSeries[i].CrosshairLabelPattern = pParams.PLS[i].Info + ": {V:F2}";
                    chartSeries[i].Points.EndUpdate();
                }
            }));
            // Later starts append to the chart until something sets bNeedClear again.
            bNeedClear = false;
        }

        /// <summary>
        /// The enum value is used directly as the index into pParams.vars.
        /// </summary>
        public CVariableParam GetVar(VarParamID type)
        {
            return pParams.vars[(int) type];
        }

        /// <summary>
        /// Loads saved parameters, disconnects every slot, then reconnects each slot whose saved
        /// address is free and present in the current device list; other slots get a blank address
        /// and their default name. It returns false only when the CTestParameters node is missing.
        /// A deserialization error is shown, pParams keeps its previous object, and the method
        /// continues.
        /// </summary>
        public bool Deserialize(XmlNode node)
        {
            XmlNode node1 = node.SelectSingleNode("CTestParameters");
            if (node1 == null)
            {
                XtraMessageBox.Show(LocRM.GetString("msgIncorrProf"));
                return false;
            }
            string str = node1.InnerXml;
            // The inner XML is wrapped again in a CTestParameters element because XmlSerializer
            // expects that root element for the type.
            var data = Encoding.UTF8.GetBytes("<" + "CTestParameters" + ">" + str + "</" + "CTestParameters" + ">");
            List<string> strMap = new List<string>();
            var dstream = new MemoryStream(data);

            var ser = new XmlSerializer(typeof(CTestParameters));
            try
            {
                pParams = (CTestParameters)ser.Deserialize(dstream);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            dstream.Close();
            var swPerformance = new Stopwatch();
            swPerformance.Start();
            // The dialog is only built to read its DeviceList for all four device kinds; it is not
            // shown.
            using (var fConnect = new FormPLDConnect("PLG;PLS;SPG;SPS", this))
            {
                strMap = fConnect.DeviceList;
            }
            // From here to the reset below, the switches are driven by code, and Connect ignores
            // their Toggled events.
            initializationFlag = true;

            for (int i = 0; i < 4; i++)
            {
                // First pass: every connected frame is disconnected and every switch turned off,
                // so reconnection starts from a known state.
                ToggleSwitch switchTemp = Controls.Find(string.Format("connectPLS{0}", i + 1), true)[0] as ToggleSwitch;
                if (pFramePLS[i].Connected)
                {
                    pFramePLS[i].SetPLSConnection(false);
                }
                switchTemp.Invoke(new Action(() =>
                {
                    if (switchTemp != null && switchTemp.IsOn)
                    {
                        switchTemp.IsOn = false;
                    }
                }));
                switchTemp = Controls.Find(string.Format("connectPLG{0}", i + 1), true)[0] as ToggleSwitch;
                if (pFramePLG[i].Connected)
                {
                    pFramePLG[i].SetPLGConnection(false);
                }
                switchTemp.Invoke(new Action(() =>
                {
                    if (switchTemp != null && switchTemp.IsOn)
                    {
                        switchTemp.IsOn = false;
                    }
                }));
            }
            for (int i = 0; i < 4; i++)
            {
                // A PLG slot reconnects only when its address is non-empty and not held by another
                // connected frame, appears in the device list, and the frame is not connected.
                if (!GetDeviceBusyState(pParams.PLG[i].LastUsedAddress) && strMap.Contains(pParams.PLG[i].LastUsedAddress) && !pFramePLG[i].Connected)
                {
                    pFramePLG[i].BindData(pParams.PLG[i]);
                    pFramePLG[i].SetPLGConnection(true);
                    if (pFramePLG[i].Connected){
                        // Invoke runs synchronously, so the captured loop variable i still holds
                        // this iteration's slot.
                        Controls.Find(string.Format("connectPLG{0}", i + 1), true)[0].Invoke(new Action(() =>
                        {
                            (Controls.Find(string.Format("connectPLG{0}", i + 1), true)[0] as ToggleSwitch).IsOn = true;
                        }));
                    }
                    else
                    {
                        // A failed connect clears the address and restores the default name, so
                        // the next Serialize does not save a stale address.
                        pParams.PLG[i].LastUsedAddress = "";
                        pParams.PLG[i].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), i + 1);
                    }
                }
                else
                {
                    pParams.PLG[i].LastUsedAddress = "";
                    pParams.PLG[i].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), i + 1);
                }
                // The PLS slot follows the same rules, except that it does not check whether the
                // frame is already connected.
                if (!GetDeviceBusyState(pParams.PLS[i].LastUsedAddres) && strMap.Contains(pParams.PLS[i].LastUsedAddres))
                {
                    pFramePLS[i].BindData(pParams.PLS[i]);
                    pFramePLS[i].SetPLSConnection(true);
                    if (pFramePLS[i].Connected){
                        Controls.Find(string.Format("connectPLS{0}", i + 1), true)[0].Invoke(new Action(() =>
                        {
                            (Controls.Find(string.Format("connectPLS{0}", i + 1), true)[0] as ToggleSwitch).IsOn = true;
                        }));
                    }
                    else
                    {
                        pParams.PLS[i].LastUsedAddres = "";
                        pParams.PLS[i].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), i + 1);
                    }
                    // The legend is shown only if the connect succeeded.
                    chartSeries[i].LegendText = pParams.PLS[i].Info;
                    chartSeries[i].ShowInLegend = pFramePLS[i].Connected;
                }
                else
                {
                    pParams.PLS[i].LastUsedAddres = "";
                    pParams.PLS[i].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), i + 1);
                }
            }
            // The frames are rebound to the new pParams entries and the accordion headers are
            // refreshed.
            initializationFlag = false;
            swPerformance.Reset();
            UpdateControls();
            return true;
        }

        /// <summary>
        /// Waits for any connect thread, copies each PLG frame's Data into pParams, and blanks the
        /// PLG name when there is no address. A PLS address and name are kept only while that frame
        /// is connected, so a later Deserialize restores only PLS slots that were live when saved.
        /// </summary>
        public bool Serialize(XmlWriter writer)
        {
            UpdateControls();
            for (int i = 0; i < 4; i++)
            {
                // This replaces the parameter object in pParams with the frame's own Data
                // instance.
                pParams.PLG[i] = pFramePLG[i].Data;
                pParams.PLG[i].LastUsedAddress = !string.IsNullOrEmpty(pParams.PLG[i].LastUsedAddress)
                    ? pParams.PLG[i].LastUsedAddress
                    : "";
                pParams.PLG[i].Info = !string.IsNullOrEmpty(pParams.PLG[i].LastUsedAddress)
                    ? pParams.PLG[i].Info
                    : "";
                pParams.PLS[i].LastUsedAddres = pFramePLS[i].Connected ? pParams.PLS[i].LastUsedAddres : "";
                pParams.PLS[i].Info = pFramePLS[i].Connected ? pParams.PLS[i].Info : "";
            }
            var xmlns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from writing the
            // default xsi/xsd namespace declarations on the root element.
            xmlns.Add("", "");
            var ser = new XmlSerializer(typeof (CTestParameters));
            ser.Serialize(writer, pParams, xmlns);

            return true;
        }

        public bool Is_R4M_Needed() { return false; }
        public bool Is_SK4M_Needed() { return false; }
        public bool Is_G7M_Needed() { return false; }
        public void SetR4MConnected(bool bConnected)
        {
            // Losing the R4M connection hides this control; a true value changes nothing.
            if (!bConnected)
            {
                this.Visible = false;
            }
        }
        public void SetPSConnected(bool bConnected) { }
        public void SetSK4MConnected(bool bConnected) { }

        /// <summary>
        /// Rebinds all eight frames to pParams and refreshes them, then copies each non-empty name
        /// into its accordion header. It first spins until threadConnect ends; DoEvents is required
        /// because Connect marshals onto the UI thread with Invoke, which would block forever if
        /// this loop did not pump messages.
        /// </summary>
        private void UpdateControls()
        {
            while (threadConnect != null && threadConnect.IsAlive) { Application.DoEvents(); }
            threadConnect = null;
            for (int i = 0; i < 4; i++)
            {
                pFramePLG[i].BindData(pParams.PLG[i]);
                pFramePLG[i].UpdateControls();
                pFramePLS[i].BindData(pParams.PLS[i]);
                pFramePLS[i].UpdateControls();
                if (!string.IsNullOrEmpty(pParams.PLG[i].Info))
                {
                    // An empty name leaves the previous header text in place.
                    accordionControl1.Elements[0].Elements[string.Format("accordionControlElementPLG{0}", i + 1)].Text = pParams.PLG[i].Info;
                }
                if (!string.IsNullOrEmpty(pParams.PLS[i].Info))
                {
                    accordionControl1.Elements[1].Elements[string.Format("accordionControlElementPLS{0}", i + 1)].Text = pParams.PLS[i].Info;
                }
            }
        }

        /// <summary>
        /// Fills arr with each connected PLS frame's Value, or -999.111 for unconnected slots. It
        /// returns true when no connected frame reports -999.111, including when none is connected.
        /// For example, with slots 0 and 2 connected and slot 2 still at -999.111, cnt is 1 and
        /// cntConnected is 2, so it returns false.
        /// </summary>
        private Boolean CheckConnectedReady(out Double[] arr)
        {
            arr = new Double[4];
            int cnt = 0;
            int cntConnected = 0;
            for (int i = 0; i < 4; i++)
            {
                if (pFramePLS[i].Connected)
                {
                    cntConnected++;
                    arr[i] = pFramePLS[i].Value;
                    if (arr[i] != -999.111)
                    {
                        cnt++;
                    }
                }
                else
                {
                    arr[i] = -999.111;
                }
            }
            return cnt == cntConnected;
        }

        /// <summary>
        /// Returns at once with both flags cleared when no PLS frame is connected. Otherwise it
        /// starts the devices and waits up to 2 s for all of them to report. It then plots one
        /// reading per connected series each cycle until pauseFlag is set or bBrakeTest is raised
        /// (a missing reading, a toggle or a USB removal). At the end it stops the devices,
        /// computes results and clears procFlag.
        /// </summary>
        public String RunTest(int R4M, int SK4M, int G7M, int BU, ref Boolean procFlag, Boolean loop, ref Boolean pauseFlag)
        {
            bBrakeTest = !pFramePLS[0].Connected && !pFramePLS[1].Connected && !pFramePLS[2].Connected && !pFramePLS[3].Connected;
            Stopwatch cycleCalc = new Stopwatch();
            if(bBrakeTest)
            {
                procFlag = false;
                pauseFlag = false;
                return "";
            }
            PrepareDevices(true);
            cycleCalc.Start();
            Boolean ready = false;
            // Polls every 10 ms while the caller allows it; after 2000 ms it gives up. If the
            // devices are still not ready, the first check below raises bBrakeTest, so only one
            // cycle runs.
            while (!ready & procFlag)
            {
                ready = CheckConnectedReady(out val);
                Application.DoEvents();
                Thread.Sleep(10);
                if (cycleCalc.ElapsedMilliseconds > 2000)
                {
                    break;
                }
            }
            do
            {
                // One missing reading from any connected slot ends the run after this cycle
                // instead of plotting a partial sample.
                if (CheckConnectedReady(out val))
                {
                    chartControl1.Invoke(new Action(() =>
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (val[i] != -999.111)
                            {
                                // Only slots with a real reading get a point, all at the same
                                // argument, so the series stay aligned by x value.
                                chartSeries[i].Points.Add(
                                    new SeriesPoint(argument, new double[] {val[i]})
                                    );
                                // Keep at most 6000 points
                                if (chartSeries[i].Points.Count > 6000)
                                {
                                    // Dropping the oldest point keeps at most 6000 points; at 0.1
                                    // per cycle that spans 600.0 of argument, about ten minutes at
                                    // 100 ms per cycle.
                                    chartSeries[i].Points.RemoveAt(0);
                                }
                            }
                        }
                    }));
                }
                else
                {
                    bBrakeTest = true;
                }
                Application.DoEvents();
                cycleCalc.Stop();
                // Pads each cycle to about 100 ms; for example, a 30 ms cycle sleeps 70 ms.
                if (cycleCalc.Elapsed.Milliseconds < 100)
                {
                    Thread.Sleep(100 - cycleCalc.Elapsed.Milliseconds);
                }
                cycleCalc.Restart();
                argument += 0.1;
                argument = Math.Round(argument, 1);
            } while (!pauseFlag && !bBrakeTest);
            // StopTest must run before UpdateResultData so the frames are stopped before their
            // points are read.
            StopTest();
            UpdateResultData();
            procFlag = false;
            return "";
        }

        /// <summary>
        /// Converts the points inside the range control selection into TestData. Only connected
        /// series that all have the same in-range count become measurements. The selection width
        /// becomes variable 5, running from 0 to max - min with one step per point. For example, a
        /// selection of 2.0 to 5.0 with a point every 0.1 gives 31 points, so Stop = 3.0 and N =
        /// 31.
        /// </summary>
        private void UpdateResultData()
        {
            var min = (double) rangeControl1.SelectedRange.Minimum;
            var max = (double) rangeControl1.SelectedRange.Maximum;
            // The loops run to chartControl1.Series.Count, which the designer sets to 4 to match
            // the cnt, val and frame arrays.
            for (int i = 0; i < chartControl1.Series.Count; i++) cnt[i] = 0;
            for (int i = 0; i < chartControl1.Series.Count; i++)
            {
                if (pFramePLS[i].Connected)
                {
                    foreach (SeriesPoint point in chartSeries[i].Points)
                    {
                        if (point.NumericalArgument >= min
                            && point.NumericalArgument <= max)
                        {
                            cnt[i]++;
                        }
                    }
                }
            }
            for (int i = 0; i < chartControl1.Series.Count; i++)
            {
                if(pFramePLS[i].Connected && cnt[i] > 0)
                {
                    // Variable 2 takes the frequency of the last connected slot with data.
                    CPLSParam data = pFramePLS[i].Data;
                    if(data != null) 
                        pParams.vars[2].Start = data.Freq;
                    pParams.MeasList.SetMeasurementActive(i, true);
                    // dataCount ends up as the count of the last qualifying slot, and the next
                    // loop compares every slot against it.
                    dataCount = cnt[i];
                }
                else pParams.MeasList.SetMeasurementActive(i, false);
            }
            for (int i = 0; i < chartControl1.Series.Count; i++)
            {
                // A slot whose count differs from dataCount is dropped from the measurement list,
                // so TestData rows always have equal length.
                if (cnt[i] != dataCount) pParams.MeasList.SetMeasurementActive(i, false);
            }
            // Results are produced only for a non-empty, non-zero-width selection; variables other
            // than 5 are fixed to a single value.
            if(dataCount > 0 && max > min)
            {
                pParams.vars[2].N = 1;
                pParams.vars[1].Start = 0;
                pParams.vars[1].N = 1;
                pParams.vars[3].Start = 0;
                pParams.vars[3].N = 1;
                pParams.vars[4].Start = 0;
                pParams.vars[4].N = 1;
                pParams.vars[5].Start = 0;
                pParams.vars[5].Stop = max - min;
                pParams.vars[5].N = dataCount;

                // A single point is not turned into TestData.
                if (dataCount > 1)
                {
                    CreateTestData();
                    int j = 0;
                    for (int i = 0; i < chartControl1.Series.Count; i++)
                    {
                        if (cnt[i] == dataCount)
                        {
                            int iTmp = 0;
                            foreach (SeriesPoint point in chartSeries[i].Points)
                            {
                                if (point.NumericalArgument >= min
                                    && point.NumericalArgument <= max)
                                {
                                    // Row j is the j-th qualifying slot in ascending slot order,
                                    // and iTmp is the sample index within the selection.
                                    TestData.SetValue((Complex)point.Values[0], j, 0, 0, 0, 0, iTmp++);
                                }
                            }
                            j++;
                        }
                    }
                    // Finished is set only when at least one series was copied.
                    TestStatus = j > 0 ? CTestProperties.TestStatus.Finished : CTestProperties.TestStatus.NoData;
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// The argument variable is chosen by scanning vars 5 down to 1 and keeping the last one
        /// with N &gt; 1, which is the lowest such index. As UpdateResultData sets the others to N
        /// = 1, this is variable 5. Storage is sized by selected measurements × vars[5].N, and
        /// measurements are named after their PLS slot in ascending order with type "P".
        /// </summary>
        protected override CTestData CreateTestData()
        {
            status = CTestProperties.TestStatus.NoData;

            TestData = new CTestData();
            TestData.listVar = new CVariableParam[5];

            {
                for (int i = 5; i > 0; i--)
                {
                    if (this.pParams.vars[i].N > 1)
                        TestData.listVar[0] = pParams.vars[i];
                }
            }

            TestData.Allocate(pParams.MeasList.GetSelectedMeasurementCount(), pParams.vars[5].N, 0, 0, 0, 0);

            int wM = 0;
            {
                for (int i = 0; i < 4; i++)
                {
                    if (pParams.MeasList.MeasState[i])
                    {
                        // Names are assigned in ascending slot order, the same order
                        // UpdateResultData uses for rows.
                        TestData.NamesMeasure[wM] = pParams.PLS[i].Info;
                        TestData.TypesMeasure[wM] = "P";
                        wM++;
                    }
                }
            }

            // With no selected measurement, no argument is written.
            if (pParams.MeasList.GetSelectedMeasurementCount() != 0)
            {
                TestData.NamesArg[0] = TestData.listVar[0].sTitle;
                for (int j = 0; j < TestData.listVar[0].N; ++j)
                {
                    TestData.xs[0][j] = TestData.listVar[0][j];
                }
            }
            return TestData;
        }

        /// <summary>
        /// Toggled handler for all eight switches. It stops any RunTest loop, runs Connect on a new
        /// thread with the switch as argument, and then calls UpdateControls, which pumps messages
        /// until that thread ends and then refreshes the frames and headers.
        /// </summary>
        private void ConnectToPLD(object sender, EventArgs e)
        {
            bBrakeTest = true;
            threadConnect = new Thread(Connect);
            AppLocale.SetProcessLocale(ref threadConnect);
            threadConnect.Start(sender);
            UpdateControls();
        }

        private void RangeControl1_RangeChanged(object sender, RangeControlRangeEventArgs range)
        {
            // Recomputes only when no test is running and the chart is not being dragged; a drag
            // recomputes once on mouse up.
            if (bBrakeTest && !bMouseDown)
            {
                UpdateResultData();
            }
        }

        /// <summary>
        /// Runs on the worker thread. The switch Tag ("0" to "3") gives the slot, and comparing the
        /// sender with the four connectPLG switches chooses PLG or PLS. Switched on, it shows a
        /// connect dialog and stores the chosen address and name, or switches back off on cancel or
        /// failure. Switched off, it disconnects and restores the default name. Any event raised
        /// while Deserialize runs is ignored.
        /// </summary>
        private void Connect(object sender)
        {
            if (initializationFlag)
            {
                return;
            }
            // Any connect or disconnect makes the next start begin a fresh chart.
            bNeedClear = true;
            var index = Convert.ToInt16((sender as ToggleSwitch).Tag);
            Invoke(new Action(() =>
            {
                // The whole control is disabled while connecting, and UI changes go through Invoke
                // because this is not the UI thread.
                Enabled = false;
            }));
            if ((sender as ToggleSwitch).IsOn)
            {
                var pPorgressPanel = new ProgressPanel();
                chartControl1.Invoke(new Action(() =>
                {
                    pPorgressPanel.Parent = chartControl1;
                }));
                pPorgressPanel.Invoke(new Action(() =>
                {
                    pPorgressPanel.Caption = GetCaption();
                    pPorgressPanel.Description = LocRM.GetString("strConnecting");
                    pPorgressPanel.AutoWidth = true;
                    // The panel's top-left corner is placed at the middle of the chart.
                    pPorgressPanel.Left = chartControl1.Width / 2;
                    pPorgressPanel.Top = chartControl1.Height / 2;
                }));
                if (sender.Equals(connectPLG1) || sender.Equals(connectPLG2) || sender.Equals(connectPLG3) ||
                    sender.Equals(connectPLG4))
                {
                    // The PLG dialog lists only the "SPG;PLG" device kinds; the PLS branch uses
                    // "SPS;PLS".
                    using (FormPLDConnect fConnect = new FormPLDConnect("SPG;PLG", this))
                    {

                        fConnect.TopMost = true;
                        fConnect.LookAndFeel.ActiveLookAndFeel.SkinName = sSkinName;
                        if (fConnect.ShowDialog() == DialogResult.OK)
                        {
                            pParams.PLG[index].LastUsedAddress = fConnect.GetAddress();
                            pParams.PLG[index].Info = fConnect.GetDevInfo();
                            pFramePLG[index].BindData(pParams.PLG[index]);
                            pPorgressPanel.Invoke(new Action(() => 
                                pPorgressPanel.Description += fConnect.GetDevInfo())
                                );
                            pFramePLG[index].Invoke(new Action(() => 
                                pFramePLG[index].SetPLGConnection(true)));
                        }
                        else
                        {

                            // Cancelling keeps the name of a previous connection but restores the
                            // default name when there is no saved address.
                            if (string.IsNullOrEmpty(pParams.PLG[index].LastUsedAddress))
                            {
                                pParams.PLG[index].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), index + 1);
                            }
                            (sender as ToggleSwitch).Invoke(new Action(() => (sender as ToggleSwitch).IsOn = false));
                        }
                        // A connect that did not succeed leaves the switch on, so it is turned
                        // back off with the default name.
                        if (!pFramePLG[index].Connected && (sender as ToggleSwitch).IsOn)
                        {
                            pParams.PLG[index].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), index + 1);
                            (sender as ToggleSwitch).Invoke(new Action(() => (sender as ToggleSwitch).IsOn = false));
                        }
                    }
                }
                else
                {
                    using (FormPLDConnect fConnect = new FormPLDConnect("SPS;PLS", this))
                    {
                        fConnect.TopMost = true;
                        fConnect.LookAndFeel.ActiveLookAndFeel.SkinName = sSkinName;
                        if (fConnect.ShowDialog() == DialogResult.OK)
                        {
                            pParams.PLS[index].LastUsedAddres = fConnect.GetAddress();
                            pParams.PLS[index].Info = fConnect.GetDevInfo();
                            pPorgressPanel.Invoke(new Action(() =>
                                    pPorgressPanel.Description += fConnect.GetDevInfo()));
                            pFramePLS[index].BindData(pParams.PLS[index]);
                            pFramePLS[index].SetPLSConnection(true);
                            chartSeries[index].ShowInLegend = true;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(pParams.PLS[index].LastUsedAddres))
                            {
                                pParams.PLS[index].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), index + 1);
                            }
                            (sender as ToggleSwitch).Invoke(new Action(() => (sender as ToggleSwitch).IsOn = false));
                        }
                        if (!pFramePLS[index].Connected && (sender as ToggleSwitch).IsOn)
                        {
                            pParams.PLS[index].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), index + 1);
                            (sender as ToggleSwitch).Invoke(new Action(() => (sender as ToggleSwitch).IsOn = false));
                        }
                    }
                }
                pPorgressPanel.Invoke(new Action(() =>
                    pPorgressPanel.Hide()));
            }
            else
            {
                Application.DoEvents();
                // A short pause before disconnecting, with messages pumped first.
                Thread.Sleep(200);
                if (sender.Equals(connectPLG1) || sender.Equals(connectPLG2) || sender.Equals(connectPLG3) ||
                    sender.Equals(connectPLG4))
                {
                    pFramePLG[index].SetPLGConnection(false);
                    Application.DoEvents();
                    pParams.PLG[index].LastUsedAddress = "";
                    pParams.PLG[index].Info = string.Format("{0}{1}", LocRM.GetString("strGen"), index + 1);
                }
                else
                {
                    pFramePLS[index].SetPLSConnection(false);
                    Application.DoEvents();
                    pParams.PLS[index].LastUsedAddres = "";
                    pParams.PLS[index].Info = string.Format("{0}{1}", LocRM.GetString("strSyn"), index + 1);
                }
            }
            Invoke(new Action(() =>
            {
                Enabled = true;
            }));
            // This runs for both switch groups and refreshes the PLS series at the same slot
            // index.
            chartSeries[index].LegendText = pParams.PLS[index].Info;
            chartSeries[index].ShowInLegend = pFramePLS[index].Connected;
        }


        private void ChartControl1_MouseDown(object sender1, MouseEventArgs e)
        {
            bMouseDown = true;
        }

        private void ChartControl1_MouseUp(object sender1, MouseEventArgs e)
        {
            // Finishing a drag on the chart recomputes results only when no test is running.
            if (bBrakeTest)
            {
                UpdateResultData();
            }
            bMouseDown = false;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer code

        private ToolTip toolTip1;
        private PanelControl panelControlLeft;
        private AccordionControl accordionControl1;
        private AccordionControlElement accordionControlElement1;
        /// <summary>
        /// Accordion elements PLG1 to PLG4 and PLS1 to PLS4 are looked up by name in
        /// UpdateControls, so their Name values must keep this pattern.
        /// </summary>
        private AccordionControlElement accordionControlElementPLG1;
        private AccordionControlElement accordionControlElementPLG2;
        private AccordionControlElement accordionControlElementPLG3;
        private AccordionControlElement accordionControlElementPLG4;
        private AccordionControlElement accordionControlElement2;
        private AccordionControlElement accordionControlElementPLS1;
        private AccordionControlElement accordionControlElementPLS2;
        private AccordionControlElement accordionControlElementPLS3;
        private AccordionControlElement accordionControlElementPLS4;
        private PanelControl panelControlRight;
        private ChartControl chartControl1;
        private AccordionContentContainer accordionPLGContainer1;
        private AccordionContentContainer accordionPLGContainer2;
        private AccordionContentContainer accordionPLGContainer3;
        private AccordionContentContainer accordionPLGContainer4;
        private AccordionContentContainer accordionPLSContainer1;
        private AccordionContentContainer accordionPLSContainer2;
        private AccordionContentContainer accordionPLSContainer3;
        private AccordionContentContainer accordionPLSContainer4;
        private AccordionControlSeparator accordionControlSeparator1;
        private AccordionControlSeparator accordionControlSeparator2;
        private AccordionControlSeparator accordionControlSeparator3;
        private AccordionControlSeparator accordionControlSeparator5;
        private AccordionControlSeparator accordionControlSeparator6;
        private AccordionControlSeparator accordionControlSeparator7;
        private AccordionControlSeparator accordionControlSeparator8;
        private AccordionControlSeparator accordionControlSeparator4;
        private RangeControl rangeControl1;
        private PanelControl panelChart;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The Tag of each switch ("0" to "3") is its slot index in Connect, and its Name is looked
        /// up by string in PrepareDevices and Deserialize.
        /// </summary>
        private ToggleSwitch connectPLG1;
        private ToggleSwitch connectPLG2;
        private ToggleSwitch connectPLG3;
        private ToggleSwitch connectPLG4;
        private ToggleSwitch connectPLS1;
        private ToggleSwitch connectPLS2;
        private ToggleSwitch connectPLS3;
        private ToggleSwitch connectPLS4;

        /// <summary>
        /// Designer layout: the range control starts at 0 to 9 on the chart, every switch's Toggled
        /// goes to ConnectToPLD, and each accordion group alternates element and separator, which
        /// DeviceRemovedFromUSB relies on when it uses index i*2.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.RangeControlRange rangeControlRange1 = new DevExpress.XtraEditors.RangeControlRange();
            DevExpress.XtraCharts.SwiftPlotDiagram swiftPlotDiagram1 = new DevExpress.XtraCharts.SwiftPlotDiagram();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTest_PLDMonitoring));
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView1 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView2 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView3 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView4 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView5 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            this.rangeControl1 = new DevExpress.XtraEditors.RangeControl();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.panelControlLeft = new DevExpress.XtraEditors.PanelControl();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionPLGContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLGContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLGContainer3 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLGContainer4 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLSContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLSContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLSContainer3 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionPLSContainer4 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.connectPLG1 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLG2 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLG3 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLG4 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLS1 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLS2 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLS3 = new DevExpress.XtraEditors.ToggleSwitch();
            this.connectPLS4 = new DevExpress.XtraEditors.ToggleSwitch();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPLG1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator1 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLG2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator2 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLG3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator3 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLG4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator4 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPLS1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator5 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLS2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator6 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLS3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator7 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElementPLS4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator8 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.panelControlRight = new DevExpress.XtraEditors.PanelControl();
            this.panelChart = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.rangeControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).BeginInit();
            this.panelControlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.accordionControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRight)).BeginInit();
            this.panelControlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).BeginInit();
            this.panelChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // rangeControl1
            // 
            this.rangeControl1.AllowAnimation = false;
            this.rangeControl1.Client = this.chartControl1;
            resources.ApplyResources(this.rangeControl1, "rangeControl1");
            this.rangeControl1.Name = "rangeControl1";
            rangeControlRange1.Maximum = 9D;
            rangeControlRange1.Minimum = 0D;
            rangeControlRange1.Owner = this.rangeControl1;
            this.rangeControl1.SelectedRange = rangeControlRange1;
            this.rangeControl1.RangeChanged += new DevExpress.XtraEditors.RangeChangedEventHandler(this.RangeControl1_RangeChanged);
            // 
            // chartControl1
            // 
            this.chartControl1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.Default;
            this.chartControl1.CrosshairOptions.ArgumentLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartControl1.CrosshairOptions.GroupHeaderPattern = "<b>{A:0.0}</b>";
            this.chartControl1.DataBindings = null;
            swiftPlotDiagram1.AxisX.StickToEnd = true;
            swiftPlotDiagram1.AxisX.Title.Text = resources.GetString("resource.Text");
            swiftPlotDiagram1.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            swiftPlotDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            swiftPlotDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1.AxisX.WholeRange.AutoSideMargins = false;
            swiftPlotDiagram1.AxisX.WholeRange.SideMarginsValue = 0D;
            swiftPlotDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            swiftPlotDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.True;
            swiftPlotDiagram1.DependentAxesYRange = DevExpress.Utils.DefaultBoolean.True;
            swiftPlotDiagram1.EnableAxisXScrolling = true;
            swiftPlotDiagram1.EnableAxisXZooming = true;
            this.chartControl1.Diagram = swiftPlotDiagram1;
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControl1.Legend.AlignmentHorizontal")));
            this.chartControl1.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControl1.Legend.AlignmentVertical")));
            this.chartControl1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl1.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Series;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series1.View = swiftPlotSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series2.View = swiftPlotSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series3.View = swiftPlotSeriesView3;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series4.View = swiftPlotSeriesView4;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4};
            this.chartControl1.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            this.chartControl1.SeriesTemplate.LegendName = "Default Legend";
            swiftPlotSeriesView5.Antialiasing = true;
            this.chartControl1.SeriesTemplate.View = swiftPlotSeriesView5;
            this.chartControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartControl1_MouseDown);
            this.chartControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartControl1_MouseUp);
            // 
            // panelControlLeft
            // 
            this.panelControlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlLeft.Controls.Add(this.accordionControl1);
            resources.ApplyResources(this.panelControlLeft, "panelControlLeft");
            this.panelControlLeft.Name = "panelControlLeft";
            // 
            // accordionControl1
            // 
            this.accordionControl1.Controls.Add(this.accordionPLGContainer1);
            this.accordionControl1.Controls.Add(this.accordionPLGContainer2);
            this.accordionControl1.Controls.Add(this.accordionPLGContainer3);
            this.accordionControl1.Controls.Add(this.accordionPLGContainer4);
            this.accordionControl1.Controls.Add(this.accordionPLSContainer1);
            this.accordionControl1.Controls.Add(this.accordionPLSContainer2);
            this.accordionControl1.Controls.Add(this.accordionPLSContainer3);
            this.accordionControl1.Controls.Add(this.accordionPLSContainer4);
            this.accordionControl1.Controls.Add(this.connectPLG1);
            this.accordionControl1.Controls.Add(this.connectPLG2);
            this.accordionControl1.Controls.Add(this.connectPLG3);
            this.accordionControl1.Controls.Add(this.connectPLG4);
            this.accordionControl1.Controls.Add(this.connectPLS1);
            this.accordionControl1.Controls.Add(this.connectPLS2);
            this.accordionControl1.Controls.Add(this.connectPLS3);
            this.accordionControl1.Controls.Add(this.connectPLS4);
            resources.ApplyResources(this.accordionControl1, "accordionControl1");
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement1,
            this.accordionControlElement2});
            this.accordionControl1.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
            // 
            // accordionPLGContainer1
            // 
            this.accordionPLGContainer1.Name = "accordionPLGContainer1";
            resources.ApplyResources(this.accordionPLGContainer1, "accordionPLGContainer1");
            // 
            // accordionPLGContainer2
            // 
            this.accordionPLGContainer2.Name = "accordionPLGContainer2";
            resources.ApplyResources(this.accordionPLGContainer2, "accordionPLGContainer2");
            // 
            // accordionPLGContainer3
            // 
            this.accordionPLGContainer3.Name = "accordionPLGContainer3";
            resources.ApplyResources(this.accordionPLGContainer3, "accordionPLGContainer3");
            // 
            // accordionPLGContainer4
            // 
            this.accordionPLGContainer4.Name = "accordionPLGContainer4";
            resources.ApplyResources(this.accordionPLGContainer4, "accordionPLGContainer4");
            // 
            // accordionPLSContainer1
            // 
            this.accordionPLSContainer1.Name = "accordionPLSContainer1";
            resources.ApplyResources(this.accordionPLSContainer1, "accordionPLSContainer1");
            // 
            // accordionPLSContainer2
            // 
            this.accordionPLSContainer2.Name = "accordionPLSContainer2";
            resources.ApplyResources(this.accordionPLSContainer2, "accordionPLSContainer2");
            // 
            // accordionPLSContainer3
            // 
            this.accordionPLSContainer3.Name = "accordionPLSContainer3";
            resources.ApplyResources(this.accordionPLSContainer3, "accordionPLSContainer3");
            // 
            // accordionPLSContainer4
            // 
            this.accordionPLSContainer4.Name = "accordionPLSContainer4";
            resources.ApplyResources(this.accordionPLSContainer4, "accordionPLSContainer4");
            // 
            // connectPLG1
            // 
            resources.ApplyResources(this.connectPLG1, "connectPLG1");
            this.connectPLG1.Name = "connectPLG1";
            this.connectPLG1.Properties.AllowThumbAnimation = false;
            this.connectPLG1.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("connectPLG1.Properties.GlyphAlignment")));
            this.connectPLG1.Properties.OffText = resources.GetString("connectPLG1.Properties.OffText");
            this.connectPLG1.Properties.OnText = resources.GetString("connectPLG1.Properties.OnText");
            this.connectPLG1.Properties.ShowText = false;
            this.connectPLG1.Tag = "0";
            this.connectPLG1.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLG2
            // 
            resources.ApplyResources(this.connectPLG2, "connectPLG2");
            this.connectPLG2.Name = "connectPLG2";
            this.connectPLG2.Properties.AllowThumbAnimation = false;
            this.connectPLG2.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("connectPLG2.Properties.GlyphAlignment")));
            this.connectPLG2.Properties.OffText = resources.GetString("connectPLG2.Properties.OffText");
            this.connectPLG2.Properties.OnText = resources.GetString("connectPLG2.Properties.OnText");
            this.connectPLG2.Properties.ShowText = false;
            this.connectPLG2.Tag = "1";
            this.connectPLG2.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLG3
            // 
            resources.ApplyResources(this.connectPLG3, "connectPLG3");
            this.connectPLG3.Name = "connectPLG3";
            this.connectPLG3.Properties.AllowThumbAnimation = false;
            this.connectPLG3.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("connectPLG3.Properties.GlyphAlignment")));
            this.connectPLG3.Properties.OffText = resources.GetString("connectPLG3.Properties.OffText");
            this.connectPLG3.Properties.OnText = resources.GetString("connectPLG3.Properties.OnText");
            this.connectPLG3.Properties.ShowText = false;
            this.connectPLG3.Tag = "2";
            this.connectPLG3.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLG4
            // 
            resources.ApplyResources(this.connectPLG4, "connectPLG4");
            this.connectPLG4.Name = "connectPLG4";
            this.connectPLG4.Properties.AllowThumbAnimation = false;
            this.connectPLG4.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("connectPLG4.Properties.GlyphAlignment")));
            this.connectPLG4.Properties.OffText = resources.GetString("connectPLG4.Properties.OffText");
            this.connectPLG4.Properties.OnText = resources.GetString("connectPLG4.Properties.OnText");
            this.connectPLG4.Properties.ShowText = false;
            this.connectPLG4.Tag = "3";
            this.connectPLG4.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLS1
            // 
            resources.ApplyResources(this.connectPLS1, "connectPLS1");
            this.connectPLS1.Name = "connectPLS1";
            this.connectPLS1.Properties.AllowThumbAnimation = false;
            this.connectPLS1.Properties.OffText = resources.GetString("connectPLS1.Properties.OffText");
            this.connectPLS1.Properties.OnText = resources.GetString("connectPLS1.Properties.OnText");
            this.connectPLS1.Properties.ShowText = false;
            this.connectPLS1.Tag = "0";
            this.connectPLS1.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLS2
            // 
            resources.ApplyResources(this.connectPLS2, "connectPLS2");
            this.connectPLS2.Name = "connectPLS2";
            this.connectPLS2.Properties.AllowThumbAnimation = false;
            this.connectPLS2.Properties.OffText = resources.GetString("connectPLS2.Properties.OffText");
            this.connectPLS2.Properties.OnText = resources.GetString("connectPLS2.Properties.OnText");
            this.connectPLS2.Properties.ShowText = false;
            this.connectPLS2.Tag = "1";
            this.connectPLS2.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLS3
            // 
            resources.ApplyResources(this.connectPLS3, "connectPLS3");
            this.connectPLS3.Name = "connectPLS3";
            this.connectPLS3.Properties.AllowThumbAnimation = false;
            this.connectPLS3.Properties.OffText = resources.GetString("connectPLS3.Properties.OffText");
            this.connectPLS3.Properties.OnText = resources.GetString("connectPLS3.Properties.OnText");
            this.connectPLS3.Properties.ShowText = false;
            this.connectPLS3.Tag = "2";
            this.connectPLS3.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // connectPLS4
            // 
            resources.ApplyResources(this.connectPLS4, "connectPLS4");
            this.connectPLS4.Name = "connectPLS4";
            this.connectPLS4.Properties.AllowThumbAnimation = false;
            this.connectPLS4.Properties.OffText = resources.GetString("connectPLS4.Properties.OffText");
            this.connectPLS4.Properties.OnText = resources.GetString("connectPLS4.Properties.OnText");
            this.connectPLS4.Properties.ShowText = false;
            this.connectPLS4.Tag = "3";
            this.connectPLS4.Toggled += new System.EventHandler(this.ConnectToPLD);
            // 
            // accordionControlElement1
            // 
            this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementPLG1,
            this.accordionControlSeparator1,
            this.accordionControlElementPLG2,
            this.accordionControlSeparator2,
            this.accordionControlElementPLG3,
            this.accordionControlSeparator3,
            this.accordionControlElementPLG4,
            this.accordionControlSeparator4});
            this.accordionControlElement1.Expanded = true;
            this.accordionControlElement1.Name = "accordionControlElement1";
            resources.ApplyResources(this.accordionControlElement1, "accordionControlElement1");
            // 
            // accordionControlElementPLG1
            // 
            this.accordionControlElementPLG1.ContentContainer = this.accordionPLGContainer1;
            this.accordionControlElementPLG1.HeaderControl = this.connectPLG1;
            this.accordionControlElementPLG1.Name = "accordionControlElementPLG1";
            this.accordionControlElementPLG1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLG1, "accordionControlElementPLG1");
            // 
            // accordionControlSeparator1
            // 
            this.accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // accordionControlElementPLG2
            // 
            this.accordionControlElementPLG2.ContentContainer = this.accordionPLGContainer2;
            this.accordionControlElementPLG2.HeaderControl = this.connectPLG2;
            this.accordionControlElementPLG2.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image)});
            this.accordionControlElementPLG2.Name = "accordionControlElementPLG2";
            this.accordionControlElementPLG2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLG2, "accordionControlElementPLG2");
            // 
            // accordionControlSeparator2
            // 
            this.accordionControlSeparator2.Name = "accordionControlSeparator2";
            // 
            // accordionControlElementPLG3
            // 
            this.accordionControlElementPLG3.ContentContainer = this.accordionPLGContainer3;
            this.accordionControlElementPLG3.HeaderControl = this.connectPLG3;
            this.accordionControlElementPLG3.Name = "accordionControlElementPLG3";
            this.accordionControlElementPLG3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLG3, "accordionControlElementPLG3");
            // 
            // accordionControlSeparator3
            // 
            this.accordionControlSeparator3.Name = "accordionControlSeparator3";
            // 
            // accordionControlElementPLG4
            // 
            this.accordionControlElementPLG4.ContentContainer = this.accordionPLGContainer4;
            this.accordionControlElementPLG4.HeaderControl = this.connectPLG4;
            this.accordionControlElementPLG4.Name = "accordionControlElementPLG4";
            this.accordionControlElementPLG4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLG4, "accordionControlElementPLG4");
            // 
            // accordionControlSeparator4
            // 
            this.accordionControlSeparator4.Name = "accordionControlSeparator4";
            // 
            // accordionControlElement2
            // 
            this.accordionControlElement2.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementPLS1,
            this.accordionControlSeparator5,
            this.accordionControlElementPLS2,
            this.accordionControlSeparator6,
            this.accordionControlElementPLS3,
            this.accordionControlSeparator7,
            this.accordionControlElementPLS4,
            this.accordionControlSeparator8});
            this.accordionControlElement2.Expanded = true;
            this.accordionControlElement2.Name = "accordionControlElement2";
            resources.ApplyResources(this.accordionControlElement2, "accordionControlElement2");
            // 
            // accordionControlElementPLS1
            // 
            this.accordionControlElementPLS1.ContentContainer = this.accordionPLSContainer1;
            this.accordionControlElementPLS1.HeaderControl = this.connectPLS1;
            this.accordionControlElementPLS1.Name = "accordionControlElementPLS1";
            this.accordionControlElementPLS1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLS1, "accordionControlElementPLS1");
            // 
            // accordionControlSeparator5
            // 
            this.accordionControlSeparator5.Name = "accordionControlSeparator5";
            // 
            // accordionControlElementPLS2
            // 
            this.accordionControlElementPLS2.ContentContainer = this.accordionPLSContainer2;
            this.accordionControlElementPLS2.HeaderControl = this.connectPLS2;
            this.accordionControlElementPLS2.Name = "accordionControlElementPLS2";
            this.accordionControlElementPLS2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLS2, "accordionControlElementPLS2");
            // 
            // accordionControlSeparator6
            // 
            this.accordionControlSeparator6.Name = "accordionControlSeparator6";
            // 
            // accordionControlElementPLS3
            // 
            this.accordionControlElementPLS3.ContentContainer = this.accordionPLSContainer3;
            this.accordionControlElementPLS3.HeaderControl = this.connectPLS3;
            this.accordionControlElementPLS3.Name = "accordionControlElementPLS3";
            this.accordionControlElementPLS3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLS3, "accordionControlElementPLS3");
            // 
            // accordionControlSeparator7
            // 
            this.accordionControlSeparator7.Name = "accordionControlSeparator7";
            // 
            // accordionControlElementPLS4
            // 
            this.accordionControlElementPLS4.ContentContainer = this.accordionPLSContainer4;
            this.accordionControlElementPLS4.HeaderControl = this.connectPLS4;
            this.accordionControlElementPLS4.Name = "accordionControlElementPLS4";
            this.accordionControlElementPLS4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.accordionControlElementPLS4, "accordionControlElementPLS4");
            // 
            // accordionControlSeparator8
            // 
            this.accordionControlSeparator8.Name = "accordionControlSeparator8";
            // 
            // panelControlRight
            // 
            this.panelControlRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlRight.Controls.Add(this.panelChart);
            resources.ApplyResources(this.panelControlRight, "panelControlRight");
            this.panelControlRight.Name = "panelControlRight";
            // 
            // panelChart
            // 
            this.panelChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelChart.Controls.Add(this.chartControl1);
            this.panelChart.Controls.Add(this.rangeControl1);
            resources.ApplyResources(this.panelChart, "panelChart");
            this.panelChart.Name = "panelChart";
            // 
            // CTest_PLDMonitoring
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlRight);
            this.Controls.Add(this.panelControlLeft);
            this.Name = "CTest_PLDMonitoring";
            ((System.ComponentModel.ISupportInitialize)(this.rangeControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).EndInit();
            this.panelControlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.accordionControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLG4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectPLS4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRight)).EndInit();
            this.panelControlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).EndInit();
            this.panelChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer code

        #region ITestInterface

        /// <summary>
        /// These explicit interface members forward directly to BaseTest.
        /// </summary>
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
        /// XML-serialized test settings. The constructor fills all four PLG and four PLS entries
        /// and the measurement list, so an object built without a profile can be indexed at once;
        /// vars is inherited from CBaseParam.
        /// </summary>
        public class CTestParameters : CBaseParam
        {
            public CMeasList MeasList;
            public CPLGParam[] PLG = new CPLGParam[4];
            public CPLSParam[] PLS = new CPLSParam[4];

            public CTestParameters()
            {
                for (int i = 0; i < 4; i++)
                {
                    PLG[i] = new CPLGParam();
                    PLS[i] = new CPLSParam();
                }
                MeasList = new CMeasList();
            }
        }

        #endregion
    }
}
