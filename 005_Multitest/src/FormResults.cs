/*
 * Shows the results of the tests held by MainForm. The accordion lists the tests; picking one
 * loads its CTestData, fills the format and parameter combos, and UpdateParameters turns the data
 * into line series. Measures go in the first series slots and memory copies in slots 4 to 7. Ten
 * markers, each drawn as a constant line, a text annotation and a small triangle picture box, read
 * values off the plotted traces and can be moved with the spin editor or by dragging on the chart.
 * The bBlockEvents flag is shared by all handlers: code that sets controls itself raises it, so
 * the change handlers don't rebuild or redraw again. A refresh runs in a fixed order: series are
 * rebuilt first, then annotations and constant lines are recreated, then each marker is updated
 * and its pointer placed in pixels.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using System;
using System.Windows.Forms;
using System.Drawing;
using TestRTM;
using CommonLib;
using ComplexNumbers;
using System.IO;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using System.Resources;

namespace Multitest
{
    public class FormResults : XtraForm
    {
        /// <summary>
        /// Colors by series slot: slot i draws its line in SeriesColors[i], and UpdateMarker puts
        /// the same color's name into the marker readout so the text matches the trace.
        /// </summary>
        private readonly Color[] SeriesColors = new Color[] { Color.Red, Color.Orange, Color.Olive, Color.BlueViolet, Color.Blue, Color.Green, Color.Magenta, Color.Black };
        /// <summary>
        /// Localized strings. Several keys are built by appending a number, such as
        /// "strStatusString" followed by the status value.
        /// </summary>
        private readonly ResourceManager LocRM = new ResourceManager(typeof(Properties.Resources));

        /// <summary>
        /// Owner of the tests; GetTest, TestCount, SaveProfile and OpenProfile are all reached
        /// through it.
        /// </summary>
        private MainForm pMainForm;
        /// <summary>
        /// Data of the selected test, or null when that test has none;
        /// ComboBox_SelectedIndexChanged checks it before rebuilding.
        /// </summary>
        private CTestData pCurrentData;
        /// <summary>
        /// The four parameter combos in the order F, Att, Ph, P. Each Tag holds its VarParamID, and
        /// index 3 (P) is the combo a time parameter can take over.
        /// </summary>
        private ComboBoxEdit[] comboArgs;

        /// <summary>
        /// Reentry guard, raised around code that sets combos, the accordion selection or legend
        /// checks itself, so the change handlers return at once. UpdateParameters lowers it again
        /// before it returns.
        /// </summary>
        private bool bBlockEvents;
        /// <summary>
        /// Eight chart series: UpdateParameters fills the low slots with measures, and slot 4 + n
        /// holds the copy for memory button n.
        /// </summary>
        private Series[] resultSeries;
        /// <summary>
        /// Ten markers; marker k owns constant line k and annotation k when those are rebuilt in
        /// order from empty.
        /// </summary>
        private Marker[] Markers;
        /// <summary>
        /// Memory toggle buttons; Memory[n].Checked tells whether series slot 4 + n holds a copy.
        /// </summary>
        private BarCheckItem[] Memory;
        /// <summary>
        /// Index of the marker being dragged on the chart, or -1 when none; set on mouse down and
        /// cleared on mouse up.
        /// </summary>
        private int MotionMarker;
        /// <summary>
        /// Parameter whose values feed comboBoxP, replaced by the time parameter when the test has
        /// one; UpdateParameters checks its id.
        /// </summary>
        private CVariableParam curVarP;

        /// <summary>
        /// Series that markers read positions from and anchor to, or -1 before any data.
        /// UpdateParameters leaves it on the last included measure, and Chart_LegendItemChecked
        /// moves it to the lowest visible slot.
        /// </summary>
        private int currentSeries;
        /// <summary>
        /// Test shown last; markers are reset only when SelectTest gets a different index.
        /// </summary>
        private int lastSelectedTest = -1;

        /// <summary>
        /// When true, a dragged marker snaps to the X of the nearest data point instead of the raw
        /// mouse position.
        /// </summary>
        private bool bDiscret;

        /// <summary>
        /// Container for designer components, released in Dispose; the fields after it are the
        /// controls built in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialogS2P;
        private System.Windows.Forms.SaveFileDialog saveFileDialog3;
        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraCharts.ChartControl chart;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonOpen;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonSave;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonExp;
        private DevExpress.XtraBars.BarButtonItem toolClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarCheckItem toolMem1;
        private DevExpress.XtraBars.BarCheckItem toolMem2;
        private DevExpress.XtraBars.BarCheckItem toolMem3;
        private DevExpress.XtraBars.BarCheckItem toolMem4;
        private DevExpress.XtraBars.BarDockingMenuItem barDockingMenuItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxX;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxPh;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxF;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxP;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAtt;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxY;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxFormat;
        private DevExpress.XtraEditors.ComboBoxEdit comboMrk;
        private DevExpress.XtraEditors.CheckEdit checkBoxMrk;
        private DevExpress.XtraEditors.SpinEdit udMrkStim;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.CheckEdit checkBoxDiscret;
        private DevExpress.XtraBars.BarWorkspaceMenuItem barWorkspaceMenuItem1;
        private DevExpress.XtraBars.Navigation.AccordionControl accordion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement9;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement6;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGroupTests;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement5;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement4;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement7;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accContainerAbsciss;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelAtt;
        private System.Windows.Forms.Label labelP;
        private System.Windows.Forms.Label labelF;
        private System.Windows.Forms.Label labelPh;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelFormat;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl groupAtt;
        private DevExpress.XtraEditors.GroupControl groupP;
        private DevExpress.XtraEditors.GroupControl groupX;
        private DevExpress.XtraEditors.GroupControl groupPh;
        private DevExpress.XtraEditors.GroupControl groupF;
        private DevExpress.Utils.WorkspaceManager workspaceManager1;
        private DevExpress.XtraEditors.GroupControl groupMarker;
        private DevExpress.XtraEditors.GroupControl groupOrdinat;
        private DevExpress.XtraEditors.GroupControl groupAbciss;
        private DevExpress.XtraEditors.GroupControl groupFormat;
        private DevExpress.XtraEditors.GroupControl groupY;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraBars.BarButtonItem ButtonAddMemory;
        private System.Windows.Forms.Label labelFormatText;
        private System.Windows.Forms.Label labelXText;
        private System.Windows.Forms.Label labelFText;
        private System.Windows.Forms.Label labelPText;

        /// <summary>
        /// Per-marker state. Stimulus is the X position; Values holds one formatted readout per
        /// series slot, "" when not shown; numPoint is the index in the current series that the
        /// annotation anchors to; Interpolated is set by GetMarkerResp when the value lies between
        /// points; Triangle is the picture box drawn at the bottom of the plot.
        /// </summary>
        class Marker
        {
            public bool Active;
            public double Stimulus;
            public string[] Values;
            public PictureBox Triangle;
            public int numPoint;
            public bool Interpolated;
        }

        /// <summary>
        /// Chart diagram as XYDiagram, or null when the chart has no diagram of that type, which is
        /// why most methods test it first.
        /// </summary>
        private XYDiagram Diagram
        {
            get { return chart.Diagram as XYDiagram; }
        }

        /// <summary>
        /// A new legend state is applied only while more than one series is visible and at least
        /// one visible series is checked; otherwise the item is forced back to checked, so the last
        /// trace can't be switched off. The lowest visible slot then becomes the marker series. A
        /// change clears the annotations, which UpdateMarker recreates when it finds none.
        /// </summary>
        private void Chart_LegendItemChecked(Object sender, LegendItemCheckedEventArgs e)
        {
            if (bBlockEvents) return;
            bBlockEvents = true;
            Series chCheckedSeries = e.CheckedElement as Series;
            var countVisibleSeries = 0;
            var countCheckedSeries = 0;
            var sid = -1;
            foreach (Series item in chart.Series)
            {
                if (item.Visible) countVisibleSeries++;
                if (item.Visible && item.CheckedInLegend) countCheckedSeries++;
            }

            if (countVisibleSeries > 1 && countCheckedSeries > 0) chCheckedSeries.CheckedInLegend = e.NewCheckState;
            else chCheckedSeries.CheckedInLegend = true;

            // The loop runs downward, so the last assignment is the lowest visible slot, and i % 4
            // maps memory slot 4 + n to n. Slots 2 and 5 visible give 2; only slot 6 visible gives
            // 2; nothing visible gives -1.
            for (int i = resultSeries.Length - 1; i >= 0; i--)
                if (resultSeries[i].Visible) sid = i % 4;
            if (currentSeries != sid)
            {
                currentSeries = sid;
                chart.AnnotationRepository.Clear();
            }
            bBlockEvents = false;
            UpdateAllMarkers();
        }

        /// <summary>
        /// Sets the thickness of every series drawn with a line view. The comparison is false when
        /// chart is null, so nothing happens before the chart exists.
        /// </summary>
        public void ChangeChartSeriesWidth(int newWidth)
        {
            if (chart?.Series.Count > 0)
            {
                foreach (Series item in chart.Series)
                {
                    if (item.View is LineSeriesView lineView)
                    {
                        lineView.LineStyle.Thickness = newWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Half the X spacing between the first two points of the current series, used as the grab
        /// distance for a marker line. Points at 100 and 110 give 5. It stays 1.0 with no diagram,
        /// no current series or fewer than two points.
        /// </summary>
        private double Tolerance
        {
            get
            {
                double result = 1.0;
                if ((Diagram != null) && (currentSeries >= 0) && (chart.Series[0] != null) && (resultSeries[currentSeries].Points.Count > 1))
                    result = Math.Abs(resultSeries[currentSeries].Points[1].NumericalArgument - resultSeries[currentSeries].Points[0].NumericalArgument) / 2.0;
                return result;
            }
        }

        /// <summary>
        /// Turns off X scrolling and zooming while a marker is dragged, so the drag moves the
        /// marker instead of panning the chart.
        /// </summary>
        private void DisableZoom()
        {
            if (Diagram == null) return;
            Diagram.EnableAxisXScrolling = false;
            Diagram.EnableAxisXZooming = false;
        }

        /// <summary>
        /// Turns X scrolling and zooming back on and re-places the marker pointers, whose pixel
        /// positions depend on the visible range.
        /// </summary>
        private void EnableZoom()
        {
            if (Diagram == null) return;
            Diagram.EnableAxisXScrolling = true;
            Diagram.EnableAxisXZooming = true;
            UpdatePointers();
        }

        /// <summary>
        /// Builds the fixed chart objects once: eight hidden line series, a checkbox legend under
        /// the plot, and ten inactive markers whose triangles are child controls of the chart. Only
        /// slot 0 starts checked, and the legend can't uncheck it. The combo Tags let later loops
        /// find each combo's VarParamID.
        /// </summary>
        public FormResults(MainForm parent)
        {
            InitializeComponent();
            pMainForm = parent;
            pCurrentData = null;
            bDiscret = true;
            bBlockEvents = false;

            comboBoxF.Tag = VarParamID.F;
            comboBoxAtt.Tag = VarParamID.Att;
            comboBoxPh.Tag = VarParamID.Ph;
            comboBoxP.Tag = VarParamID.P;

            comboArgs = new ComboBoxEdit[4];
            comboArgs[0] = comboBoxF;
            comboArgs[1] = comboBoxAtt;
            comboArgs[2] = comboBoxPh;
            comboArgs[3] = comboBoxP;

            Memory = new BarCheckItem[4];
            Memory[0] = toolMem1;
            Memory[1] = toolMem2;
            Memory[2] = toolMem3;
            Memory[3] = toolMem4;

            resultSeries = new Series[8];
            for (int i = 0; i < resultSeries.Length; i++)
            {
                resultSeries[i] = new Series(String.Format("Line{0}", i), ViewType.Line)
                {
                    CheckableInLegend = (i != 0),
                    CheckedInLegend = (i == 0),
                    Visible = false
                };
                resultSeries[i].View.Color = SeriesColors[i];
                chart.Series.Add(resultSeries[i]);
            }

            chart.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
            chart.Legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
            chart.Legend.MarkerMode = LegendMarkerMode.CheckBox;
            chart.Legend.Direction = LegendDirection.LeftToRight;

            chart.LegendItemChecked += Chart_LegendItemChecked;

            Markers = new Marker[10];
            for (int i = 0; i < Markers.Length; i++)
            {
                Markers[i] = new Marker
                {
                    Active = false,
                    Stimulus = 0.0,
                    Values = new String[resultSeries.Length],
                    numPoint = 0,
                    Triangle = new PictureBox(),
                    Interpolated = false
                };
                Markers[i].Triangle.BackColor = Color.Transparent;
                Markers[i].Triangle.Image = Properties.Resources.marker;
                Markers[i].Triangle.SizeMode = PictureBoxSizeMode.StretchImage;
                Markers[i].Triangle.Width = 9;
                Markers[i].Triangle.Height = 9;
                Markers[i].Triangle.Visible = Markers[i].Active;
                chart.Controls.Add(Markers[i].Triangle);

                for (int j = 0; j < resultSeries.Length; j++)
                    Markers[i].Values[j] = "";
            }
            // This raises ComboMrk_SelectedIndexChanged, but UpdateMarker returns early there
            // because no series has points yet.
            comboMrk.SelectedIndex = 0;
            // -1 means no current series until UpdateParameters picks one.
            currentSeries = -1;
            MotionMarker = -1;
            lastSelectedTest = -1;

            groupPh.Visible = groupAtt.Visible = false;
        }

        /// <summary>
        /// Strings chosen by number: the key is a prefix plus the value, so status 2 reads
        /// "strStatusString2". ResourceManager.GetString gives null for a missing key, which the
        /// status callers turn into "".
        /// </summary>
        private string TestStatusString(int status)
        {
            return LocRM.GetString("strStatusString" + status.ToString());
        }

        /// <summary>
        /// Display name of complex format number 'format', read from resources.
        /// </summary>
        private string ComplexFormats(int format)
        {
            return LocRM.GetString("strComplexFormats" + format.ToString());
        }

        /// <summary>
        /// Unit text for complex format 'unit'. UpdateParameters passes
        /// comboBoxFormat.SelectedIndex and puts the result in brackets in S legends.
        /// </summary>
        private string ComplexUnits(int unit)
        {
            return LocRM.GetString("strComplexUnits" + unit.ToString());
        }

        /// <summary>
        /// Shows test 'index'. Tests without data or with NoData status clear the view and
        /// disable the controls. Markers reset only when a different test is chosen, so reselecting
        /// the same test keeps them.
        /// </summary>
        private void SelectTest(int index)
        {
            if (index < 0) return;
            // When the call comes from code rather than a click, this moves the accordion
            // highlight to the test. The guard keeps the handlers from selecting again.
            if ((accordion.SelectedElement != null) && ((int)accordion.SelectedElement.Tag != index))
            {
                bBlockEvents = true;
                accordion.SelectedElement = accGroupTests.Elements[index];
                bBlockEvents = false;
            }
            // All traces are hidden first; in the data branch, UpdateParameters shows the matching
            // ones again.
            foreach (var serie in resultSeries)
            {
                serie.Visible = false;
            }
            if ((pMainForm.GetTest(index) != null) && (pMainForm.GetTest(index).TestStatus != CTestProperties.TestStatus.NoData))
            {
                // Every panel is rebuilt with events blocked, and the chart is drawn once at the
                // end through UpdateParameters.
                bBlockEvents = true;
                pCurrentData = pMainForm.GetTest(index).GetTestData();
                // On a new test, markers are switched off with a NaN stimulus, which
                // CreateConstantLines later moves to the axis minimum. The spin editor range runs
                // from the first to the last X, and its step is the spacing of the first two X
                // values, so 100 and 110 give 10.
                if (lastSelectedTest != index)
                {
                    foreach (Marker mrk in Markers)
                    {
                        mrk.numPoint = 0;
                        mrk.Stimulus = double.NaN;
                        mrk.Active = false;
                        mrk.Interpolated = false;
                    }
                    comboMrk.SelectedIndex = 0;
                    checkBoxMrk.Checked = false;
                    udMrkStim.Value = (decimal)pCurrentData.CurrentX(0);
                    udMrkStim.Properties.MinValue = (decimal)pCurrentData.CurrentX(0);
                    udMrkStim.Properties.MaxValue = (decimal)pCurrentData.CurrentX(pCurrentData.CurrentLength - 1);
                    udMrkStim.Properties.Increment = (decimal)(pCurrentData.CurrentX(1) - pCurrentData.CurrentX(0));
                }

                // The format list is the union of the units of all measures. S measures add five
                // complex formats, NF and Comp add dB, types starting with HD or IMD add dBN, and
                // P adds dBm. Contains keeps each entry once, and unmatched types add nothing.
                comboBoxFormat.Properties.Items.Clear();
                for (int i = 0; i < pCurrentData.NamesMeasure.Length; i++)
                {
                    if (pCurrentData.TypesMeasure[i] == "S")
                    {
                        for (int j = 0; j < 5; j++)
                            if (!comboBoxFormat.Properties.Items.Contains(ComplexFormats(j)))
                                comboBoxFormat.Properties.Items.Add(ComplexFormats(j));
                    }
                    else if (pCurrentData.TypesMeasure[i] == "NF" || pCurrentData.TypesMeasure[i] == "Comp")
                    {
                        if (!comboBoxFormat.Properties.Items.Contains(LocRM.GetString("unitDB")))
                            comboBoxFormat.Properties.Items.Add(LocRM.GetString("unitDB"));
                    }
                    else if (pCurrentData.TypesMeasure[i].StartsWith("HD") || pCurrentData.TypesMeasure[i].StartsWith("IMD"))
                    {
                        if (!comboBoxFormat.Properties.Items.Contains(LocRM.GetString("unitDBN")))
                            comboBoxFormat.Properties.Items.Add(LocRM.GetString("unitDBN"));
                    }
                    else if (pCurrentData.TypesMeasure[i] == "P")
                    {
                        if (!comboBoxFormat.Properties.Items.Contains(LocRM.GetString("unitDBM")))
                            comboBoxFormat.Properties.Items.Add(LocRM.GetString("unitDBM"));
                    }

                }
                if (comboBoxFormat.Properties.Items.Count >= 0)
                    comboBoxFormat.SelectedIndex = 0;
                // With fewer than two formats, the combo is replaced by a label showing the
                // selected text.
                if (comboBoxFormat.Properties.Items.Count < 2)
                {
                    comboBoxFormat.Visible = false;
                    labelFormatText.Text = comboBoxFormat.Text;
                    labelFormatText.Visible = true;
                }
                else
                {
                    comboBoxFormat.Visible = true;
                    labelFormatText.Visible = false;
                }

                // Insert at 0 lists the names in reverse order: names A, B, C appear as C, B, A.
                // argX is stored and restored as the combo index.
                comboBoxX.Properties.Items.Clear();
                for (int i = 0; i < pCurrentData.NumArg; i++)
                    comboBoxX.Properties.Items.Insert(0, pCurrentData.NamesArg[i]);
                // With one X choice, a label replaces the combo.
                if (comboBoxX.Properties.Items.Count < 2)
                {
                    comboBoxX.Visible = false;
                    labelXText.Text = pCurrentData.NamesArg[0];
                    labelXText.Visible = true;
                    // With one argument and no Ch parameter (GetVar(Ch) is null, as for every test
                    // built on CBaseParam, whose slot 0 stays empty), the F and P groups show only
                    // when that parameter has a single value. The groups are stacked from nY and
                    // the panels below are moved to follow them.
                    if (pMainForm.GetTest(index).GetVar(VarParamID.Ch) == null)
                    {
                        int nY = 23 + groupX.Height + 6;
                        comboBoxF.Visible = false;
                        labelFText.Visible = true;
                        CVariableParam var = pMainForm.GetTest(index).GetVar(VarParamID.F);
                        groupF.Visible = (var.N == 1);
                        labelFText.Text = var[0] + " " + LocRM.GetString("unitMHz");
                        groupF.Top = nY;
                        nY += groupF.Visible ? groupF.Height + 6 : 0;
                        comboBoxP.Visible = false;
                        labelPText.Visible = true;
                        var = pMainForm.GetTest(index).GetVar(VarParamID.P);
                        groupP.Visible = (var.N == 1);
                        labelPText.Text = var[0] + " " + LocRM.GetString("unitDBM");
                        groupP.Top = nY;
                        nY += groupP.Visible ? groupP.Height + 6 : 0;
                        groupAbciss.Height = nY;
                        groupOrdinat.Top = groupAbciss.Height + 7;
                        groupMarker.Top = groupOrdinat.Top + groupOrdinat.Height + 7;
                    }
                    else
                    {
                        // Fixed panel coordinates used when the test has a Ch parameter.
                        groupAbciss.Height = 54;
                        groupOrdinat.Top = 61;
                        groupMarker.Top = 122;
                    }
                }
                else
                {
                    // Several X choices: the F and P groups are shown with their combos at fixed
                    // positions.
                    groupF.Visible = true;
                    groupF.Top = 56;
                    groupP.Visible = true;
                    groupP.Top = 89;
                    groupAbciss.Height = 120;
                    groupOrdinat.Top = 127;
                    groupMarker.Top = 188;
                    comboBoxX.Visible = true;
                    labelXText.Visible = false;
                    comboBoxP.Visible = true;
                    labelPText.Visible = false;
                    comboBoxF.Visible = true;
                    labelFText.Visible = false;
                }
                // Each parameter combo lists its values shifted by attOut[0], so 10 with attOut[0]
                // = 3 shows 7. The first value is selected, and a combo with a single value is
                // disabled. The guard stops each SelectedIndex change from rebuilding the chart.
                for (int i = 0; i < 4; i++)
                {
                    CVariableParam var = pMainForm.GetTest(index).GetVar((VarParamID)comboArgs[i].Tag);
                    if ((VarParamID)comboArgs[i].Tag == VarParamID.P)
                        curVarP = var;
                    comboArgs[i].Properties.Items.Clear();
                    for (int j = 0; j < var.N; j++)
                    {
                        comboArgs[i].Properties.Items.Add(var[j] - pCurrentData.attOut[0]);
                    }
                    comboArgs[i].SelectedIndex = 0;
                    comboArgs[i].Enabled = (comboArgs[i].Properties.Items.Count > 1);
                }
                {
                    // A time parameter takes comboBoxP's place in curVarP: with several time points
                    // comboBoxP is disabled, so each point reads its own time index (see nPm below).
                    CVariableParam var = pMainForm.GetTest(index).GetVar(VarParamID.T);
                    if (var != null)
                    {
                        curVarP = var;
                        comboArgs[3].Enabled = (var.N <= 1);
                    }
                }

                groupMarker.Enabled = true;
                groupOrdinat.Enabled = true;
                groupAbciss.Enabled = true;
                toolStripButtonExp.Enabled = true;
                // Memory buttons come back, and adding stays possible while fewer than four slots
                // are in use.
                int nMemChecked = 0;
                foreach (var item in Memory)
                {
                    item.Enabled = true;
                    if (item.Checked) nMemChecked++;
                }
                ButtonAddMemory.Enabled = (nMemChecked < Memory.Length);
                // Restores the stored X choice. UpdateParameters then writes it back to argX,
                // draws, and lowers the guard itself.
                comboBoxX.SelectedIndex = pCurrentData.argX;
                UpdateParameters();
                bBlockEvents = false;
                // Set only on this path, so visiting a test without data and then returning to the
                // previous one keeps its markers.
                lastSelectedTest = index; 
            }
            else
            {
                // Without data, the first five slots are hidden and unchecked under the guard, the
                // panels, export and memory buttons are disabled, and the marker triangles are
                // hidden.
                pCurrentData = null;
                bBlockEvents = true;
                for (int i = 0; i < 5; i++)
                {
                    resultSeries[i].Visible = false;
                    resultSeries[i].CheckedInLegend = false;
                }
                bBlockEvents = false;
                groupMarker.Enabled = false;
                groupOrdinat.Enabled = false;
                groupAbciss.Enabled = false;
                toolStripButtonExp.Enabled = false;
                foreach (var item in Memory)
                    item.Enabled = false;
                ButtonAddMemory.Enabled = false;
                foreach (var item in Markers)
                    item.Triangle.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the accordion items when the test count has changed, keeping the previously
        /// selected index if it still exists and falling back to item 0 otherwise. When the count
        /// is unchanged, it refreshes only captions, hints and icons. Each item's Tag is its test
        /// index, which Element_Click and SelectTest read back.
        /// </summary>
        public void UpdateList()
        {
            if (accGroupTests.Elements.Count != pMainForm.TestCount)
            {
                int id = 0;
                if (accordion.SelectedElement != null)
                {
                    id = (int)accordion.SelectedElement.Tag;
                }
                accGroupTests.Elements.Clear();
                for (int i = 0; i < pMainForm.TestCount; i++)
                {
                    var el = new AccordionControlElement(ElementStyle.Item);
                    el.Text = pMainForm.GetTest(i).GetCaption() ?? "";
                    el.Click += Element_Click;
                    el.Tag = i;
                    el.ImageOptions.Image = GetImageStatus(pMainForm.GetTest(i).TestStatus);
                    el.HeaderTemplate.SetTextPosition(0, HeaderElementAlignment.Left);
                    el.HeaderTemplate.SetImagePosition(1, HeaderElementAlignment.Right);
                    el.Hint = TestStatusString((int)pMainForm.GetTest(i).TestStatus) ?? "";
                    accGroupTests.Elements.Add(el);
                }
                accordion.SelectedElement = (id < accGroupTests.Elements.Count) ? accGroupTests.Elements[id] : accGroupTests.Elements[0];
            }
            else
            {
                for (int i = 0; i < pMainForm.TestCount; i++)
                    UpdateTestInfo(i);
            }
        }

        /// <summary>
        /// Copies caption, status hint and status icon of test i onto item i.
        /// </summary>
        private void UpdateTestInfo(int i)
        {
            accGroupTests.Elements[i].Text = pMainForm.GetTest(i).GetCaption() ?? "";
            accGroupTests.Elements[i].Hint = TestStatusString((int)pMainForm.GetTest(i).TestStatus) ?? "";
            accGroupTests.Elements[i].ImageOptions.Image = GetImageStatus(pMainForm.GetTest(i).TestStatus);
        }

        /// <summary>
        /// Icon for a test status; any status not listed gets the NoData icon.
        /// </summary>
        private static Bitmap GetImageStatus(CTestProperties.TestStatus status)
        {
            switch (status)
            {
                case CTestProperties.TestStatus.NoData: return Multitest.Properties.Resources.test_0.ToBitmap();
                case CTestProperties.TestStatus.Parted: return Multitest.Properties.Resources.test_1.ToBitmap();
                case CTestProperties.TestStatus.Finished: return Multitest.Properties.Resources.test_2.ToBitmap();
                case CTestProperties.TestStatus.Failed: return Multitest.Properties.Resources.test_3.ToBitmap();
                default: return Multitest.Properties.Resources.test_0.ToBitmap();
            }
        }

        /// <summary>
        /// A click on a test item selects that test, unless it arrives while the guard is up.
        /// </summary>
        private void Element_Click(object sender, EventArgs e)
        {
            if (!(sender is AccordionControlElement) || bBlockEvents) return;
            int id = (int)(sender as AccordionControlElement).Tag;
            SelectTest(id);
        }

        /// <summary>
        /// Rebuilds all measure series from pCurrentData for the current combo choices, then sets
        /// visibility and axis options and recreates annotations and constant lines before updating
        /// the markers. A disabled combo means its parameter follows the sweep index k; an enabled
        /// one pins the selected index.
        /// </summary>
        private void UpdateParameters()
        {
            pCurrentData.argX = comboBoxX.SelectedIndex;
            // Only the combo of the swept parameter (CurrentType) is disabled. This also enables
            // single-value combos that SelectTest disabled, which then pin index 0.
            for (int i = 0; i < 4; i++)
                comboArgs[i].Enabled = !(pCurrentData.CurrentType() == (VarParamID)comboArgs[i].Tag);

            // Several time points also disable comboBoxP, so nP and the time index nPm follow k.
            // A combo disabled above as the swept axis stays disabled.
            if (curVarP.id == VarParamID.T)
                comboArgs[3].Enabled &= curVarP.N <= 1;

            double lastPhase = 0.0;
            double att = 0.0;
            // When P is swept, S magnitude points are shifted left by attOut of currentSeries.
            // currentSeries still holds its value from before this pass, and -1 gives no shift.
            if ((pCurrentData.CurrentType() == VarParamID.P) && (currentSeries >= 0) && (pCurrentData.attOut.Length > currentSeries))
                att = -pCurrentData.attOut[currentSeries];

            int s;
            // s ends at NamesMeasure.Length, the first slot this pass didn't fill.
            for (s = 0; s < pCurrentData.NamesMeasure.Length; s++)
            {
                resultSeries[s].Points.Clear();
                int n = 0;
                // Power, NF and Comp measures have a single unit, so they are left out unless that
                // unit is the selected format.
                if ((pCurrentData.TypesMeasure[s] == "P") && (comboBoxFormat.Text != LocRM.GetString("unitDBM")))
                    continue;
                if ((pCurrentData.TypesMeasure[s] == "NF" || pCurrentData.TypesMeasure[s] == "Comp") && (comboBoxFormat.Text != LocRM.GetString("unitDB")))
                    continue;
                // Tag joins the X-axis text and the format text. Only series whose Tag equals the
                // current series' Tag are shown, so a memory trace taken with another axis or unit
                // stays hidden.
                resultSeries[s].LegendText = pCurrentData.NamesMeasure[s];
                resultSeries[s].Tag = comboBoxX.Text + comboBoxFormat.Text;
                // The last measure that passes the format checks becomes the marker series.
                currentSeries = s;
                if (pCurrentData.TypesMeasure[s] == "S")
                {
                    resultSeries[s].LegendText += string.Format(" [" + ComplexUnits(comboBoxFormat.SelectedIndex) + "]", 0);
                }
                else
                {
                    resultSeries[s].LegendText += string.Format(" [" + comboBoxFormat.SelectedItem.ToString() + "]", 0);
                }

                for (int k = 0; k < pCurrentData.CurrentLength; k++)
                {
                    // With F swept and comboBoxF disabled, point k reads F index k and the
                    // selected indices of the others. nPm is the time index: k when comboBoxP is
                    // disabled, otherwise 0.
                    int nF = comboBoxF.Enabled ? comboBoxF.SelectedIndex : k;
                    int nPh = comboBoxPh.Enabled ? comboBoxPh.SelectedIndex : k;
                    int nAtt = comboBoxAtt.Enabled ? comboBoxAtt.SelectedIndex : k;
                    int nP = comboBoxP.Enabled ? comboBoxP.SelectedIndex : k;
                    int nPm = comboBoxP.Enabled ? 0 : k;
                    Complex ValueSP = pCurrentData.GetValue(s, nF, nPh, nAtt, nP, nPm);
                    // S points with zero magnitude are skipped, so such a series can have fewer
                    // points than CurrentLength. A 0 of the other measures (dB, dBm) is a reading.
                    if (ValueSP.Abs != 0 || pCurrentData.TypesMeasure[s] != "S")
                    {
                        Series ser = resultSeries[s];

                        double x = pCurrentData.CurrentX(k);

                        // Format 0 plots magnitude in dB, 20 log10 |v| floored at -200, so |v| =
                        // 0.1 gives -20. Format 1 plots phase in degrees and format 4 the
                        // imaginary part. Anything else, including every non-S measure, plots the
                        // real part.
                        if ((pCurrentData.TypesMeasure[s] == "S") && (comboBoxFormat.SelectedIndex == 0))
                            ser.Points.AddPoint(x + att, Math.Max(-200, 20d * Math.Log10(ValueSP.Abs)));
                        else if ((pCurrentData.TypesMeasure[s] == "S") && (comboBoxFormat.SelectedIndex == 1))
                            ser.Points.AddPoint(x, ValueSP.Arg / Math.PI * 180d);
                        else if ((pCurrentData.TypesMeasure[s] == "S") && (comboBoxFormat.SelectedIndex == 2))
                        {
                            // Format 2 unwraps the phase. A drop of more than 180 degrees from the
                            // previous raw phase counts one wrap up: 170 then -175 gives n = 1 and
                            // plots 185.
                            double Phase = (ValueSP.Arg / Math.PI * 180d);
                            if (k > 0)
                            {
                                // n starts at 0 for each series. lastPhase is the previous raw
                                // phase, so each jump is counted once.
                                if (lastPhase - Phase > 180d) n++;
                                if (lastPhase - Phase < -180d) n--;
                            }
                            lastPhase = Phase;
                            Phase += 360d * n;
                            ser.Points.AddPoint(x, Phase);
                        }
                        else if ((pCurrentData.TypesMeasure[s] == "S") && (comboBoxFormat.SelectedIndex == 4))
                            ser.Points.AddPoint(x, ValueSP.Im);
                        else
                            ser.Points.AddPoint(x, ValueSP.Re);
                    }
                }
            }

            // With no measure plotted there is nothing to memorize.
            if (s == 0)
                ButtonAddMemory.Enabled = false;

            // Clears measure slots left over from an earlier test that had more measures.
            for (int i = s; i < 4; i++) resultSeries[i].Points.Clear();

            bBlockEvents = true;
            // This covers all eight slots, memory included. A series shows, is checked and is
            // checkable only if it has points and its Tag matches the current series; it appears
            // in the legend whenever it has points. The guard keeps these legend changes away from
            // Chart_LegendItemChecked.
            foreach (var item in resultSeries)
            {
                int sameFormat = String.Compare((string)resultSeries[currentSeries].Tag, (string)item.Tag);
                item.Visible = ((item.Points.Count > 0) && (sameFormat == 0));
                item.ShowInLegend = (item.Points.Count > 0);
                item.CheckedInLegend = ((item.Points.Count > 0) && (sameFormat == 0));
                item.CheckableInLegend = ((item.Points.Count > 0) && (sameFormat == 0));
                item.CrosshairLabelPattern = item.LegendText + ": {V:F2}";
            }
            bBlockEvents = false;

            // Y follows the data automatically, and only X can be zoomed or scrolled, with no side
            // margins. The old constant lines are removed here and recreated below.
            if (Diagram != null)
            {
                Diagram.DependentAxesYRange = DevExpress.Utils.DefaultBoolean.True;
                Diagram.EnableAxisXScrolling = true;
                Diagram.EnableAxisXZooming = true;
                Diagram.EnableAxisYScrolling = false;
                Diagram.EnableAxisYZooming = false;
                Diagram.AxisY.VisualRange.Auto = true;
                Diagram.AxisY.WholeRange.Auto = true;
                Diagram.AxisY.WholeRange.AlwaysShowZeroLevel = false;
                Diagram.AxisX.WholeRange.AutoSideMargins = false;
                Diagram.AxisX.WholeRange.SideMarginsValue = 0.0;

                Diagram.AxisX.GridLines.Visible = true;
                Diagram.AxisX.ConstantLines.Clear();
            }
            // Annotations and constant lines are rebuilt from scratch, so numPoint is reset and
            // recomputed from each Stimulus in CreateAnnotations.
            chart.AnnotationRepository.Clear();
            foreach (Marker marker in Markers)
            {
                marker.numPoint = 0;
            }
            CreateAnnotations();
            CreateConstantLines();
            chart.Refresh();
            UpdateAllMarkers();
        }

        /// <summary>
        /// Adds one hidden, runtime-movable annotation per marker when fewer than ten exist, each
        /// anchored at a point of the current series. A marker whose numPoint is 0 searches for a
        /// point whose X equals its Stimulus exactly. The current series must have at least one
        /// point, since Points[0] is read. When the repository starts empty, its Count equals i, so
        /// annotation k belongs to marker k.
        /// </summary>
        private void CreateAnnotations()
        {
            if (chart.AnnotationRepository.Count < 10)
                for (int i = 0; i < 10; i++)
                {
                    if ((Markers[i].numPoint == 0) && (Markers[i].Stimulus != resultSeries[currentSeries].Points[0].NumericalArgument))
                    {
                        foreach (SeriesPoint item in resultSeries[currentSeries].Points)
                        {
                            if (item.NumericalArgument == Markers[i].Stimulus)
                            {
                                Markers[i].numPoint = resultSeries[currentSeries].Points.IndexOf(item);
                                break;
                            }
                        }
                    }
                    // A point index at or past the end of the current series falls back to point
                    // 0, so the anchor below stays valid.
                    if (resultSeries[currentSeries].Points.Count <= Markers[chart.AnnotationRepository.Count].numPoint)
                    {
                        Markers[chart.AnnotationRepository.Count].numPoint = 0;
                        Markers[i].Stimulus = (double)Diagram.AxisX.WholeRange.MinValue;
                    }

                    TextAnnotation ann = new TextAnnotation();
                    {
                        ann.ShapePosition = new FreePosition();
                        ann.AnchorPoint = new SeriesPointAnchorPoint(
                            resultSeries[currentSeries].Points[Markers[chart.AnnotationRepository.Count].numPoint]);
                        ann.ConnectorStyle = AnnotationConnectorStyle.None;
                        ann.Visible = false;
                        ann.Font = new Font("Tahoma", 7F, FontStyle.Regular);
                        ann.TextAlignment = StringAlignment.Near;
                        ann.ShapeKind = ShapeKind.RoundedRectangle;
                        ann.BackColor = chart.BackColor;
                        ann.RuntimeMoving = true;
                        ann.LabelMode = true;
                        ann.FillStyle.FillMode = FillMode.Gradient;
                    }
                    chart.AnnotationRepository.Add(ann);
                }
        }

        /// <summary>
        /// Moves each marker stimulus that is NaN or outside the whole X range to the range
        /// minimum, then adds hidden lines titled 1 to 10 while fewer than ten exist. Every line
        /// starts at marker 0's stimulus; UpdateMarker then sets line k to marker k's position and
        /// visibility.
        /// </summary>
        private void CreateConstantLines()
        {
            if ((Diagram != null) && (Diagram.AxisX.ConstantLines.Count < 10))
                for (int i = 0; i < 10; i++)
                {
                    if (Double.IsNaN(Markers[i].Stimulus) || Markers[i].Stimulus < (double)Diagram.AxisX.WholeRange.MinValue
                        || Markers[i].Stimulus > (double)Diagram.AxisX.WholeRange.MaxValue)
                    {
                        Markers[i].Stimulus = (double)Diagram.AxisX.WholeRange.MinValue;
                    }

                    if (Diagram.AxisX.ConstantLines.Count < 10)
                    {
                        ConstantLine cLine = new ConstantLine()
                        {
                            Visible = false,
                            ShowInLegend = false,
                            ShowBehind = false,
                            Color = Color.Black,
                            AxisValue = Markers[0].Stimulus
                        };
                        cLine.Title.Visible = true;
                        cLine.Title.Text = (Diagram.AxisX.ConstantLines.Count + 1).ToString();
                        cLine.Title.TextColor = Color.Black;
                        cLine.Title.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                        cLine.Title.ShowBelowLine = true;
                        cLine.Title.Alignment = ConstantLineTitleAlignment.Near;
                        cLine.LineStyle.DashStyle = DashStyle.Solid;
                        cLine.LineStyle.Thickness = 1;
                        Diagram.AxisX.ConstantLines.Add(cLine);
                    }
                }
        }

        /// <summary>
        /// On first show, selects the highlighted test if it has data, else the first test with
        /// data, else test 0, which shows the empty state.
        /// </summary>
        private void FormResults_Shown(object sender, System.EventArgs e)
        {
            if (accGroupTests.Elements.Count > 0)
            {
                if ((accordion.SelectedElement != null) && ((int)accordion.SelectedElement.Tag >= 0) &&
                    (pMainForm.GetTest((int)accordion.SelectedElement.Tag).GetTestData() != null))
                {
                    SelectTest((int)accordion.SelectedElement.Tag);
                    return;
                }
                int i;
                for (i = 0; i < pMainForm.TestCount; i++)
                {
                    if (pMainForm.GetTest(i).GetTestData() != null)
                    {
                        SelectTest(i);
                        break;
                    }
                }
                // i equals TestCount only when the loop found no test with data.
                if (i == pMainForm.TestCount) SelectTest(0);
            }
        }

        /// <summary>
        /// Shared handler of the format, Y, X and parameter combos. It is ignored during
        /// programmatic changes and while no data is loaded.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bBlockEvents && (pCurrentData != null)) UpdateParameters();
        }

        /// <summary>
        /// Writes the profile through MainForm, then refreshes every test item in the list.
        /// </summary>
        private void ToolStripButtonSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            pMainForm.SaveProfile(saveFileDialog1.FileName, true);
            for (int i = 0; i < pMainForm.TestCount; i++)
                UpdateTestInfo(i);
        }

        /// <summary>
        /// Loads a profile, refreshes every item, and selects the first test with data, or test 0
        /// when none has any.
        /// </summary>
        private void ToolStripButtonOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            pMainForm.OpenProfile(openFileDialog1.FileName);
            bool bSelectZero = true;
            for (int i = 0; i < pMainForm.TestCount; i++)
            {
                UpdateTestInfo(i);
                if (bSelectZero && (pMainForm.GetTest(i).GetTestData() != null))
                {
                    SelectTest(i);
                    bSelectZero = false;
                }
            }
            if (bSelectZero) SelectTest(0);
        }

        /// <summary>
        /// With a frequency sweep and a current trace named S11, S21, S12 or S22, this writes a
        /// two-port file holding all four parameters per frequency in that order, with zeros for
        /// missing ones. Ph and Att use their selected indices and P and time use index 0. Formats
        /// up to 2 choose dB output; others choose real and imaginary parts. Otherwise it saves the
        /// chart as PNG (filter 3) or the legend-checked series as text.
        /// </summary>
        private void ToolStripButtonExp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((pCurrentData.CurrentType() == VarParamID.F) &&
                ((pCurrentData.NamesMeasure[currentSeries] == "S11") ||
                (pCurrentData.NamesMeasure[currentSeries] == "S21") ||
                (pCurrentData.NamesMeasure[currentSeries] == "S12") ||
                (pCurrentData.NamesMeasure[currentSeries] == "S22")))
            {
                // The data is gathered before the dialog opens; cancelling discards it.
                Complex[][] s = new Complex[4][];
                int[] indSij = new int[4];
                double[] freq = new double[pCurrentData.CurrentLength];
                for (int i = 0; i < 4; i++)
                {
                    s[i] = new Complex[pCurrentData.CurrentLength];
                    indSij[i] = -1;
                }
                for (int i = 0; i < pCurrentData.NamesMeasure.Length; i++)
                {
                    if (pCurrentData.NamesMeasure[i] == "S11") indSij[0] = i;
                    else if (pCurrentData.NamesMeasure[i] == "S21") indSij[1] = i;
                    else if (pCurrentData.NamesMeasure[i] == "S12") indSij[2] = i;
                    else if (pCurrentData.NamesMeasure[i] == "S22") indSij[3] = i;
                }
                for (int k = 0; k < pCurrentData.CurrentLength; k++)
                {
                    freq[k] = pCurrentData.CurrentX(k);
                    for (int i = 0; i < 4; i++)
                    {
                        s[i][k] = (indSij[i] >= 0) ? pCurrentData.GetValue(indSij[i], k, comboBoxPh.SelectedIndex, comboBoxAtt.SelectedIndex, 0, 0) : (Complex)0d;
                    }
                }
                if (saveFileDialogS2P.ShowDialog() != DialogResult.OK) return;
                using (StreamWriter writer = new StreamWriter(saveFileDialogS2P.FileName))
                    Complex.WriteS2P(writer, freq, s, comboBoxFormat.SelectedIndex <= 2 ? TypeS2P.dB : TypeS2P.RI);
            }
            else
            {
                if (saveFileDialog3.ShowDialog() != DialogResult.OK) return;
                using (StreamWriter writer = new StreamWriter(saveFileDialog3.FileName))
                {
                    if (saveFileDialog3.FilterIndex == 3)
                    {
                        chart.ExportToImage(writer.BaseStream, ImageFormat.Png);
                    }
                    else
                    {
                        // Text export writes a "!" line with the legend, then one line per point
                        // with X and Y joined by a comma (filter 1) or a tab. On a frequency axis
                        // X is multiplied by 1e6, so 1.5 becomes 1500000. Decimal commas are
                        // turned into dots so the output doesn't depend on the culture.
                        for (int s = 0; s < chart.Series.Count; s++)
                        {
                            if (chart.Series[s].CheckedInLegend)
                            {
                                if (!String.IsNullOrEmpty(chart.Series[s].LegendText))
                                {
                                    writer.WriteLine("!" + chart.Series[s].LegendText);
                                }
                                for (int k = 0; k < chart.Series[s].Points.Count; k++)
                                {
                                    var str = Convert.ToString(chart.Series[s].Points[k].NumericalArgument * (pCurrentData.CurrentType() == VarParamID.F ? 1e6 : 1)).Replace(',', '.');
                                    str += (saveFileDialog3.FilterIndex == 1) ? "," : "\t";
                                    str += chart.Series[s].Points[k].Values[0].ToString().Replace(',', '.');
                                    writer.WriteLine(str);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ToolClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tag "1" to "4" gives memory index 0 to 3. A click asks for confirmation: OK clears that
        /// memory through UpdateMemoryButtons, and Cancel sets the item checked again.
        /// </summary>
        private void ToolMem_Click(object sender, ItemClickEventArgs e)
        {
            if ((e.Item != null) && (e.Item.Tag != null))
            {
                int i = Convert.ToInt32(e.Item.Tag) - 1;
                if (XtraMessageBox.Show(LocRM.GetString("strMemoryText"), LocRM.GetString("strMemory"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    UpdateMemoryButtons(false, i);
                else Memory[i].Checked = true;
            }
        }

        /// <summary>
        /// Returns the value of a series at the marker's stimulus. An exact X match returns that
        /// point, and equal first and last X return the first value. Otherwise the index is
        /// estimated assuming even spacing, walked to the pair around the stimulus for ascending or
        /// descending X, and linearly interpolated, with Interpolated set. A NaN stimulus reads at
        /// the axis minimum. No points, or an estimate outside 0 to N-2, give NaN.
        /// </summary>
        private double GetMarkerResp(Marker marker, int series)
        {
            int N = resultSeries[series].Points.Count;
            marker.Interpolated = false;
            double fStim = Double.IsNaN(marker.Stimulus) ? (double)Diagram.AxisX.WholeRange.MinValue : marker.Stimulus;
            if (N == 0) return Double.NaN;

            foreach (SeriesPoint point in resultSeries[series].Points)
            {
                if (point.NumericalArgument == fStim) return point.Values[0];
            }
            if (resultSeries[series].Points[N - 1].NumericalArgument == resultSeries[series].Points[0].NumericalArgument)
                return resultSeries[series].Points[0].Values[0];
            if (fStim == resultSeries[series].Points[N - 1].NumericalArgument)
                return resultSeries[series].Points[N - 1].Values[0];

            // Example: X 0, 10, 20 with values 1, 3, 5 and stimulus 15 give (15 - 0) * 2 / 20 =
            // 1.5, truncated to k = 1.
            int k = (int)((fStim - resultSeries[series].Points[0].NumericalArgument) * (N - 1) /
                (resultSeries[series].Points[N - 1].NumericalArgument - resultSeries[series].Points[0].NumericalArgument));
            if ((k < 0) || (k > N - 2)) return Double.NaN;

            // Continuing the example: point 1 (X 10) is at or below 15 on an ascending axis, so k
            // moves up while points stay at or below the stimulus and then steps back, ending at
            // 1. rel = (15 - 10) / (20 - 10) = 0.5, giving 3 + 0.5 * 2 = 4.
            if (resultSeries[series].Points[k].NumericalArgument <= fStim)
            {
                if (resultSeries[series].Points[N - 1].NumericalArgument > resultSeries[series].Points[0].NumericalArgument)
                {
                    k++;
                    while ((k < N - 1) && (resultSeries[series].Points[k].NumericalArgument <= fStim)) k++;
                    k--;
                }
                else
                {
                    k--;
                    while ((k >= 0) && (resultSeries[series].Points[k].NumericalArgument <= fStim)) k--;
                    k++;
                }
            }
            else if (resultSeries[series].Points[N - 1].NumericalArgument > resultSeries[series].Points[0].NumericalArgument)
            {
                while ((k > 0) && (resultSeries[series].Points[k].NumericalArgument > fStim)) k--;
            }
            else
            {
                while ((k < N - 2) && (resultSeries[series].Points[k].NumericalArgument > fStim)) k++;
            }
            double rel = (fStim - resultSeries[series].Points[k].NumericalArgument) /
                (resultSeries[series].Points[k + 1].NumericalArgument - resultSeries[series].Points[k].NumericalArgument);
            marker.Interpolated = true;
            return resultSeries[series].Points[k].Values[0] + rel * (resultSeries[series].Points[k + 1].Values[0] - resultSeries[series].Points[k].Values[0]);
        }

        /// <summary>
        /// Pixel point of a marker at value resp. It is (0, 0) when the marker is off, its stimulus
        /// is NaN or outside the visible X range, or the point lies above the chart; callers treat
        /// X &gt; 0 as visible.
        /// </summary>
        private Point GetMarkerPoint(Marker marker, double resp)
        {
            double stimulus = marker.Stimulus;
            if (!marker.Active || stimulus < (double)Diagram.AxisX.VisualRange.MinValue || stimulus > (double)Diagram.AxisX.VisualRange.MaxValue || Double.IsNaN(stimulus))
                return new Point(0, 0);
            Point pt = Diagram.DiagramToPoint(stimulus, resp).Point;
            if (Double.IsNaN(pt.X) || Double.IsNaN(pt.Y) || pt.Y < 0) return new Point(0, 0);
            return pt;
        }

        /// <summary>
        /// Brings marker mrk's readout, constant line and annotation up to date. For an active
        /// marker, the stimulus is pulled into the whole X range, and each visible, checked series
        /// with points gets a value rounded to 3 places with its unit and "(!)" when interpolated;
        /// other slots get "". The annotation lists X, then those values, and anchors to point
        /// numPoint of the first series listed.
        /// </summary>
        private void UpdateMarker(int mrk)
        {
            Marker marker = Markers[mrk];
            if ((Diagram == null) || (currentSeries == -1) || (resultSeries[currentSeries] == null) ||
                (resultSeries[currentSeries].Points.Count == 0))
            {
                return;
            }
            if (marker.Active)
            {
                if (Double.IsNaN(marker.Stimulus) || marker.Stimulus < (double)Diagram.AxisX.WholeRange.MinValue ||
                    marker.Stimulus > (double)Diagram.AxisX.WholeRange.MaxValue)
                {
                    marker.Stimulus = (double)Diagram.AxisX.WholeRange.MinValue;
                }
                for (int i = 0; i < resultSeries.Length; i++)
                {
                    if ((resultSeries[i] == null) || (resultSeries[i].Points.Count == 0) || !resultSeries[i].CheckedInLegend ||
                        !resultSeries[i].Visible)
                    {
                        marker.Values[i] = "";
                    }
                    else
                    {
                        double data = GetMarkerResp(marker, i);
                        string intrp = marker.Interpolated ? "(!)" : "";
                        int left = resultSeries[i].LegendText.IndexOf('[');
                        int right = resultSeries[i].LegendText.IndexOf(']');
                        // The unit is the text between the first '[' and the first ']' of the
                        // legend, so "Name [U]" gives "U", and a legend without brackets gives "".
                        string units = ((left >= 0) && (right >= 0)) ? resultSeries[i].LegendText.Substring(left + 1, right - left - 1) : "";
                        string str = (Double.IsNaN(data)) ? LocRM.GetString("strNA") : Math.Round(data, 3).ToString();
                        // Annotation markup colors each value with its series color name and sets
                        // it in bold.
                        marker.Values[i] = string.Format("<color=" + SeriesColors[i].Name + "><b>" + str + intrp + " " + units + "</b></color>", 0);
                    }
                }
            }
            if (Diagram.AxisX.ConstantLines[mrk] != null)
            {
                // The line title sits below the line except when numPoint is 0.
                Diagram.AxisX.ConstantLines[mrk].Title.ShowBelowLine = (marker.numPoint != 0);
                Diagram.AxisX.ConstantLines[mrk].Visible = marker.Active;
                Diagram.AxisX.ConstantLines[mrk].AxisValue = marker.Stimulus;
                bool found = false;
                // Annotations are recreated here after Chart_LegendItemChecked has cleared them.
                if (chart.AnnotationRepository.Count == 0)
                    CreateAnnotations();
                if (chart.AnnotationRepository.Count > 0)
                {
                    TextAnnotation sta = chart.AnnotationRepository[mrk] as TextAnnotation;
                    sta.Text = " X: " + marker.Stimulus.ToString();
                    for (int i = 0; i < resultSeries.Length; i++)
                        if ((!String.IsNullOrEmpty(marker.Values[i])) && resultSeries[i].Visible && resultSeries[i].CheckedInLegend)
                        {
                            sta.Text += "\n" + marker.Values[i];
                            if (!found)
                            {
                                found = true;
                                sta.AnchorPoint = new SeriesPointAnchorPoint(resultSeries[i].Points[marker.numPoint]);
                            }
                        }
                }
            }
            UpdatePointers();
            chart.Refresh();
        }

        /// <summary>
        /// Refreshes all ten markers in index order.
        /// </summary>
        private void UpdateAllMarkers()
        {
            for (int i = 0; i < Markers.Length; i++) UpdateMarker(i);
        }

        /// <summary>
        /// Loads the selected marker's state into the editors under the guard, so the checkbox and
        /// spin handlers don't write it back, then redraws that marker.
        /// </summary>
        private void ComboMrk_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bBlockEvents) return;
            bBlockEvents = true;
            checkBoxMrk.Checked = Markers[comboMrk.SelectedIndex].Active;
            udMrkStim.Value = Convert.ToDecimal(Markers[comboMrk.SelectedIndex].Stimulus);
            bBlockEvents = false;
            UpdateMarker(comboMrk.SelectedIndex);
        }

        /// <summary>
        /// Switches the selected marker on or off. Turning it on pulls its stimulus into the whole
        /// X range and shows the result in the spin editor under the guard.
        /// </summary>
        private void CheckBoxMrk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bBlockEvents) return;
            if (Diagram == null) return;
            Markers[comboMrk.SelectedIndex].Active = checkBoxMrk.Checked;
            if (Markers[comboMrk.SelectedIndex].Active)
            {
                bBlockEvents = true;
                if (Markers[comboMrk.SelectedIndex].Stimulus < (double)Diagram.AxisX.WholeRange.MinValue)
                {
                    Markers[comboMrk.SelectedIndex].Stimulus = (double)Diagram.AxisX.WholeRange.MinValue;
                    udMrkStim.Value = Convert.ToDecimal(Markers[comboMrk.SelectedIndex].Stimulus);
                }
                if (Markers[comboMrk.SelectedIndex].Stimulus > (double)Diagram.AxisX.WholeRange.MaxValue)
                {
                    Markers[comboMrk.SelectedIndex].Stimulus = (double)Diagram.AxisX.WholeRange.MaxValue;
                    udMrkStim.Value = Convert.ToDecimal(Markers[comboMrk.SelectedIndex].Stimulus);
                }
                bBlockEvents = false;
            }
            UpdateMarker(comboMrk.SelectedIndex);
        }

        /// <summary>
        /// The spin editor sets the selected marker's stimulus to the typed value without snapping,
        /// and numPoint becomes the nearest point of the current series. Ties keep the higher
        /// index, because the scan runs downward with a strict comparison. The marker is redrawn
        /// only when active.
        /// </summary>
        private void UdMrkStim_ValueChanged(object sender, System.EventArgs e)
        {
            if (bBlockEvents) return;
            Marker marker = Markers[comboMrk.SelectedIndex];

            marker.Stimulus = Convert.ToDouble(udMrkStim.Value);
            double Dist = Double.MaxValue;
            for (int i = resultSeries[currentSeries].Points.Count - 1; i >= 0; i--)
            {
                if (Dist > Math.Abs(resultSeries[currentSeries].Points[i].NumericalArgument - marker.Stimulus))
                {
                    Dist = Math.Abs(resultSeries[currentSeries].Points[i].NumericalArgument - marker.Stimulus);
                    marker.numPoint = i;
                }
            }

            if (marker.Active) UpdateMarker(comboMrk.SelectedIndex);
        }

        /// <summary>
        /// Picks a marker to drag: one whose visible constant line lies within Tolerance of the
        /// click's X, or whose visible annotation box contains the click. The scan runs from marker
        /// 9 down, so the lowest hit index wins. A hit inside the plot selects that marker in the
        /// editors and stops zooming until mouse up.
        /// </summary>
        private void Marker_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Diagram == null) return;
            DiagramCoordinates cCoords = Diagram.PointToDiagram(e.Location);
            MotionMarker = -1;
            for (int i = Markers.Length - 1; i >= 0; i--)
            {
                if (Diagram.AxisX.ConstantLines.Count > i && Diagram.AxisX.ConstantLines[i].Visible)
                {
                    double val;
                    object obj = Diagram.AxisX.ConstantLines[i].AxisValue;
                    if (obj is double)
                    {
                        val = (double)obj;
                        if (Math.Abs(cCoords.NumericalArgument - val) <= Tolerance) MotionMarker = i;
                    }
                }
                if (chart.AnnotationRepository != null && chart.AnnotationRepository.Count > i && chart.AnnotationRepository[i].Visible)
                {
                    // The box is built from the annotation's free-position indents plus its size,
                    // in chart pixels.
                    RectangleIndents rec = (chart.AnnotationRepository[i].ShapePosition as FreePosition).InnerIndents;
                    Rectangle r2 = new Rectangle(rec.Left, rec.Top, chart.AnnotationRepository[i].Width, chart.AnnotationRepository[i].Height);
                    if (r2.Contains(e.Location)) MotionMarker = i;
                }
            }
            if (!cCoords.IsEmpty && (MotionMarker != -1))
            {
                bBlockEvents = true;
                comboMrk.SelectedIndex = MotionMarker;
                checkBoxMrk.Checked = Markers[MotionMarker].Active;
                bBlockEvents = false;
                DisableZoom();
            }
        }

        /// <summary>
        /// Handles moves only with the left button held. Leaving the plot re-enables zoom. During a
        /// drag the line follows the mouse at once; the marker takes the nearest point's index, and
        /// its X too when bDiscret is set. Without a drag, zoom comes back unless the pointer is
        /// over a visible line.
        /// </summary>
        private void Marker_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((Diagram == null) || (e.Button != MouseButtons.Left)) return;
            DiagramCoordinates cCoords = Diagram.PointToDiagram(e.Location);
            if (cCoords.IsEmpty) EnableZoom();
            else
            {
                if (MotionMarker >= 0)
                    Diagram.AxisX.ConstantLines[MotionMarker].AxisValue = cCoords.NumericalArgument;
                if (MotionMarker == -1)
                {
                    bool Mov = false;
                    for (int i = Markers.Length - 1; i >= 0; i--)
                    {
                        if (Diagram.AxisX.ConstantLines.Count > i && Diagram.AxisX.ConstantLines[i] != null && Diagram.AxisX.ConstantLines[i].Visible)
                        {
                            Double nb;
                            object obj = Diagram.AxisX.ConstantLines[i].AxisValue;
                            if (obj is double)
                            {
                                nb = (double)obj;
                                if (Math.Abs(cCoords.NumericalArgument - nb) <= Tolerance)
                                    Mov = true;
                            }
                        }
                    }
                    if (!Mov) EnableZoom();
                }
            }

            if (MotionMarker >= 0)
            {
                double Dist = Double.MaxValue;
                double pos = cCoords.NumericalArgument;
                Markers[MotionMarker].numPoint = 0;
                for (int j = resultSeries[currentSeries].Points.Count - 1; j >= 0; j--)
                {
                    if (Dist > Math.Abs(resultSeries[currentSeries].Points[j].NumericalArgument - cCoords.NumericalArgument))
                    {
                        Dist = Math.Abs(resultSeries[currentSeries].Points[j].NumericalArgument - cCoords.NumericalArgument);
                        if (bDiscret) pos = resultSeries[currentSeries].Points[j].NumericalArgument;
                        Markers[MotionMarker].numPoint = j;
                    }
                }
                // The dragged marker's annotation is shown and re-anchored, and the spin editor
                // follows under the guard when this marker is the selected one.
                if (MotionMarker < chart.AnnotationRepository.Count)
                {
                    chart.AnnotationRepository[MotionMarker].Visible = true;
                    chart.AnnotationRepository[MotionMarker].AnchorPoint = new SeriesPointAnchorPoint(resultSeries[currentSeries].Points[Markers[MotionMarker].numPoint]);
                }
                Markers[MotionMarker].Stimulus = pos;
                if (MotionMarker == comboMrk.SelectedIndex)
                {
                    bBlockEvents = true;
                    udMrkStim.Value = Convert.ToDecimal(pos);
                    bBlockEvents = false;
                }
                UpdateMarker(MotionMarker);
                chart.Refresh();
            }
        }

        /// <summary>
        /// Ends any drag and restores zooming.
        /// </summary>
        private void Marker_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MotionMarker = -1;
            EnableZoom();
        }

        /// <summary>
        /// Places each marker's triangle and annotation in pixels, using the first series that has
        /// points and is checked in the legend. A marker shows when it is active, its X pixel is
        /// positive and annotations exist. The 9-pixel triangle is centred on the line (X - 4) at
        /// the bottom of the plot.
        /// </summary>
        private void UpdatePointers()
        {
            if ((Markers == null) || (Diagram == null)) return;
            chart.Refresh();
            for (int i = 0; i < Markers.Length; i++)
            {
                int X = -1;
                int Y = -1;
                for (int j = 0; j < resultSeries.Length; j++)
                {
                    if ((resultSeries[j] != null) && (resultSeries[j].Points.Count != 0) && resultSeries[j].CheckedInLegend)
                    {
                        Point pt = GetMarkerPoint(Markers[i], GetMarkerResp(Markers[i], j));
                        X = pt.X;
                        Y = pt.Y;
                        break;
                    }
                }
                bool vis = Markers[i].Active && (X > 0) && chart.AnnotationRepository.Count > 0;
                if (chart.AnnotationRepository.Count > 0)
                    chart.AnnotationRepository[i].Visible = vis;
                Markers[i].Triangle.Visible = vis;
                if (vis)
                {
                    Markers[i].Triangle.Left = X - 4;
                    Markers[i].Triangle.Top = Diagram.DiagramToPoint((double)Diagram.AxisX.VisualRange.MinValueInternal,
                        (double)Diagram.AxisY.VisualRange.MinValueInternal).Point.Y - 4;
                    // The annotation goes right of the line when it fits with 10 pixels to spare
                    // before the plot's right edge, else left of it. X 500, width 120 and edge 600
                    // give 630, which doesn't fit, so its left is 380.
                    bool right = (chart.AnnotationRepository[i].Width + X + 10 < Diagram.DiagramToPoint((double)Diagram.AxisX.VisualRange.MaxValueInternal,
                        (double)Diagram.AxisY.VisualRange.MinValueInternal).Point.X);
                    (chart.AnnotationRepository[i].ShapePosition as FreePosition).InnerIndents.Left = right
                        ? X - 1
                        : X - chart.AnnotationRepository[i].Width;
                    (chart.AnnotationRepository[i].ShapePosition as FreePosition).InnerIndents.Top = Y;
                }
            }
        }

        /// <summary>
        /// Resize, scroll and zoom all move the markers' pixel positions.
        /// </summary>
        private void TChart_Resize(object sender, System.EventArgs e)
        {
            UpdatePointers();
        }

        /// <summary>
        /// Load runs before Shown, so the test list exists when FormResults_Shown picks a test.
        /// </summary>
        private void FormResults_Load(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void Chart_Scroll(object sender, ChartScrollEventArgs e)
        {
            UpdatePointers();
        }

        private void Chart_Zoom(object sender, ChartZoomEventArgs e)
        {
            UpdatePointers();
        }

        /// <summary>
        /// Only affects later drags; markers already placed keep their position.
        /// </summary>
        private void CheckBoxDiscret_CheckedChanged(object sender, System.EventArgs e)
        {
            bDiscret = (sender as CheckEdit).Checked;
        }


        private void ButtonAddMemory_ItemClick(object sender, ItemClickEventArgs e)
        {
            UpdateMemoryButtons(true, -1);
        }

        /// <summary>
        /// With bAdd, takes the first free memory slot and lets the user pick a visible trace from
        /// slots 0 to 3; a dialog opens only when more than one is visible, and cancelling it
        /// aborts. It then asks for a name and copies the trace's points into slot 4 + n. Without
        /// bAdd, slot nMem is emptied and its button hidden. With no free slot, nMem stays -1 and
        /// nothing is copied.
        /// </summary>
        private void UpdateMemoryButtons(bool bAdd, int nMem = -1)
        {
            int i;
            int nCount = 0, nIndSer = 0, nMemCount = 0;
            string[] scrTrace = new string[4];
            string cTag = "";
            if (bAdd)
            {
                for (i = 0; i < 4; i++)
                {
                    if (!Memory[i].Checked && (nMem < 0)) nMem = i;
                    // nIndSer ends on the last visible trace, which is the one used when it is the
                    // only one.
                    if ((resultSeries[i] != null) && (resultSeries[i].Points != null) && (resultSeries[i].Points.Count > 0) && resultSeries[i].Visible)
                    {
                        scrTrace[i] = resultSeries[i].LegendText;
                        nCount++;
                        nIndSer = i;
                    }
                    if (Memory[i].Checked) nMemCount++;
                }

                if (nCount > 1)
                {
                    using (TraceSelector MycrtSingle = new TraceSelector())
                    {
                        MycrtSingle.SetTraces(scrTrace);
                        if (MycrtSingle.ShowDialog(this) == DialogResult.OK)
                        {
                            for (i = 0; i < 4; i++)
                            {
                                if (scrTrace[i] == MycrtSingle.GetSelectedTrace)
                                {
                                    nIndSer = i;
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // The name prompt starts with the chosen trace's legend.
                cTag = XtraInputBox.Show(LocRM.GetString("strMsgTrcMemText"), LocRM.GetString("strMsgTrcMemCaption"), scrTrace[nIndSer]);

                if (nMem >= 0 && nCount >= 0)
                {
                    Memory[nMem].Visibility = BarItemVisibility.Always;
                    Memory[nMem].Checked = true;

                }

                if (nMemCount == Memory.Length)
                    ButtonAddMemory.Enabled = false;
            }
            else
            {
                Memory[nMem].Checked = false;
                Memory[nMem].Visibility = BarItemVisibility.Never;
                if (!ButtonAddMemory.Enabled)
                    ButtonAddMemory.Enabled = true;
            }
            if (nMem < 0 || nIndSer < 0) return;

            // BeginUpdate and EndUpdate batch the point changes into one redraw.
            resultSeries[nMem + 4].Points.BeginUpdate();
            if (Memory[nMem].Checked)
            {
                resultSeries[nMem + 4].Points.Clear();
                // Copying the Tag means the memory trace is shown only with the same X axis and
                // format, through the Tag test in UpdateParameters.
                resultSeries[nMem + 4].Tag =  resultSeries[nIndSer].Tag;
                // The legend reads as the given name followed by the memory word and the slot
                // number counted from 1, in brackets.
                resultSeries[nMem + 4].LegendText = String.Format("{0} [{1}{2}]", cTag, LocRM.GetString("strMem"), nMem + 1);
                resultSeries[nMem + 4].CrosshairLabelPattern = resultSeries[nMem + 4].LegendText + ": {V:F2}";

                for (i = 0; i < resultSeries[nIndSer].Points.Count; i++)
                {
                    resultSeries[nMem + 4].Points.AddPoint(resultSeries[nIndSer].Points[i].NumericalArgument, resultSeries[nIndSer].Points[i].Values[0]);
                }
            }
            else
                resultSeries[nMem + 4].Points.Clear();

            resultSeries[nMem + 4].Points.EndUpdate();

            // Visibility and legend state follow the memory button.
            resultSeries[nMem + 4].Visible = Memory[nMem].Checked;
            resultSeries[nMem + 4].ShowInLegend = Memory[nMem].Checked;
            resultSeries[nMem + 4].CheckedInLegend = Memory[nMem].Checked;
            resultSeries[nMem + 4].CheckableInLegend = Memory[nMem].Checked;

            chart.Refresh();
            UpdateAllMarkers();

            return;
        }

        /// <summary>
        /// F1 opens the compiled help file at topic "5".
        /// </summary>
        private void FormResults_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "Help\\Multitest.chm", HelpNavigator.TopicId, "5");
        }

        /// <summary>
        /// Releases the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, applies localized resources and wires events.
        /// Chart mouse, scroll, zoom and resize events go to the marker handlers, and all
        /// parameter, format and Y combos go to ComboBox_SelectedIndexChanged. The memory buttons
        /// start hidden, with Tags "1" to "4".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResults));
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            accordion = new DevExpress.XtraBars.Navigation.AccordionControl();
            accContainerAbsciss = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            groupMarker = new DevExpress.XtraEditors.GroupControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            label3 = new System.Windows.Forms.Label();
            comboMrk = new DevExpress.XtraEditors.ComboBoxEdit();
            barManager1 = new DevExpress.XtraBars.BarManager();
            bar1 = new DevExpress.XtraBars.Bar();
            toolStripButtonOpen = new DevExpress.XtraBars.BarButtonItem();
            toolStripButtonSave = new DevExpress.XtraBars.BarButtonItem();
            barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            toolStripButtonExp = new DevExpress.XtraBars.BarButtonItem();
            toolClose = new DevExpress.XtraBars.BarButtonItem();
            bar2 = new DevExpress.XtraBars.Bar();
            ButtonAddMemory = new DevExpress.XtraBars.BarButtonItem();
            toolMem1 = new DevExpress.XtraBars.BarCheckItem();
            toolMem2 = new DevExpress.XtraBars.BarCheckItem();
            toolMem3 = new DevExpress.XtraBars.BarCheckItem();
            toolMem4 = new DevExpress.XtraBars.BarCheckItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barDockingMenuItem1 = new DevExpress.XtraBars.BarDockingMenuItem();
            barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            barWorkspaceMenuItem1 = new DevExpress.XtraBars.BarWorkspaceMenuItem();
            workspaceManager1 = new DevExpress.Utils.WorkspaceManager();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            label4 = new System.Windows.Forms.Label();
            udMrkStim = new DevExpress.XtraEditors.SpinEdit();
            checkBoxMrk = new DevExpress.XtraEditors.CheckEdit();
            checkBoxDiscret = new DevExpress.XtraEditors.CheckEdit();
            groupOrdinat = new DevExpress.XtraEditors.GroupControl();
            groupFormat = new DevExpress.XtraEditors.GroupControl();
            labelFormatText = new System.Windows.Forms.Label();
            labelFormat = new System.Windows.Forms.Label();
            comboBoxFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            groupY = new DevExpress.XtraEditors.GroupControl();
            comboBoxY = new DevExpress.XtraEditors.ComboBoxEdit();
            labelY = new System.Windows.Forms.Label();
            groupAbciss = new DevExpress.XtraEditors.GroupControl();
            groupX = new DevExpress.XtraEditors.GroupControl();
            labelXText = new System.Windows.Forms.Label();
            labelX = new System.Windows.Forms.Label();
            comboBoxX = new DevExpress.XtraEditors.ComboBoxEdit();
            groupAtt = new DevExpress.XtraEditors.GroupControl();
            comboBoxAtt = new DevExpress.XtraEditors.ComboBoxEdit();
            labelAtt = new System.Windows.Forms.Label();
            groupPh = new DevExpress.XtraEditors.GroupControl();
            comboBoxPh = new DevExpress.XtraEditors.ComboBoxEdit();
            labelPh = new System.Windows.Forms.Label();
            groupF = new DevExpress.XtraEditors.GroupControl();
            labelFText = new System.Windows.Forms.Label();
            comboBoxF = new DevExpress.XtraEditors.ComboBoxEdit();
            labelF = new System.Windows.Forms.Label();
            groupP = new DevExpress.XtraEditors.GroupControl();
            labelPText = new System.Windows.Forms.Label();
            comboBoxP = new DevExpress.XtraEditors.ComboBoxEdit();
            labelP = new System.Windows.Forms.Label();
            accGroupTests = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlSeparator1 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            chart = new DevExpress.XtraCharts.ChartControl();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            saveFileDialogS2P = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog3 = new System.Windows.Forms.SaveFileDialog();
            toolTip = new System.Windows.Forms.ToolTip();
            accordionContentContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            accordionControlElement9 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement6 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement7 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accordion)).BeginInit();
            accordion.SuspendLayout();
            accContainerAbsciss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupMarker)).BeginInit();
            groupMarker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboMrk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udMrkStim.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkBoxMrk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkBoxDiscret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupOrdinat)).BeginInit();
            groupOrdinat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupFormat)).BeginInit();
            groupFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupY)).BeginInit();
            groupY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupAbciss)).BeginInit();
            groupAbciss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupX)).BeginInit();
            groupX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupAtt)).BeginInit();
            groupAtt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxAtt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupPh)).BeginInit();
            groupPh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxPh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupF)).BeginInit();
            groupF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupP)).BeginInit();
            groupP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            SuspendLayout();
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            resources.ApplyResources(splitContainerControl1, "splitContainerControl1");
            splitContainerControl1.IsSplitterFixed = true;
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(accordion);
            resources.ApplyResources(splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            splitContainerControl1.Panel2.Controls.Add(chart);
            resources.ApplyResources(splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            splitContainerControl1.SplitterPosition = 241;
            // 
            // accordion
            // 
            accordion.AllowItemSelection = true;
            accordion.Controls.Add(accContainerAbsciss);
            resources.ApplyResources(accordion, "accordion");
            accordion.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accGroupTests,
            accordionControlSeparator1,
            accordionControlElement5});
            accordion.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            accordion.ExpandGroupOnHeaderClick = false;
            accordion.ExpandItemOnHeaderClick = false;
            accordion.Name = "accordion";
            accordion.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            accordion.ShowGroupExpandButtons = false;
            accordion.ShowItemExpandButtons = false;
            // 
            // accContainerAbsciss
            // 
            accContainerAbsciss.Controls.Add(groupMarker);
            accContainerAbsciss.Controls.Add(groupOrdinat);
            accContainerAbsciss.Controls.Add(groupAbciss);
            accContainerAbsciss.Name = "accContainerAbsciss";
            resources.ApplyResources(accContainerAbsciss, "accContainerAbsciss");
            // 
            // groupMarker
            // 
            groupMarker.Controls.Add(groupControl1);
            groupMarker.Controls.Add(groupControl2);
            groupMarker.Controls.Add(checkBoxMrk);
            groupMarker.Controls.Add(checkBoxDiscret);
            resources.ApplyResources(groupMarker, "groupMarker");
            groupMarker.Name = "groupMarker";
            // 
            // groupControl1
            // 
            groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl1.Controls.Add(label3);
            groupControl1.Controls.Add(comboMrk);
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            // 
            // label3
            // 
            label3.AutoEllipsis = true;
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // comboMrk
            // 
            resources.ApplyResources(comboMrk, "comboMrk");
            comboMrk.MenuManager = barManager1;
            comboMrk.Name = "comboMrk";
            comboMrk.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboMrk.Properties.Buttons"))))});
            comboMrk.Properties.Items.AddRange(new object[] {
            resources.GetString("comboMrk.Properties.Items"),
            resources.GetString("comboMrk.Properties.Items1"),
            resources.GetString("comboMrk.Properties.Items2"),
            resources.GetString("comboMrk.Properties.Items3"),
            resources.GetString("comboMrk.Properties.Items4"),
            resources.GetString("comboMrk.Properties.Items5"),
            resources.GetString("comboMrk.Properties.Items6"),
            resources.GetString("comboMrk.Properties.Items7"),
            resources.GetString("comboMrk.Properties.Items8"),
            resources.GetString("comboMrk.Properties.Items9")});
            comboMrk.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboMrk.SelectedIndexChanged += new System.EventHandler(ComboMrk_SelectedIndexChanged);
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowQuickCustomization = false;
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar1,
            bar2});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            toolStripButtonOpen,
            toolStripButtonSave,
            toolStripButtonExp,
            toolClose,
            barDockingMenuItem1,
            barButtonItem5,
            toolMem1,
            toolMem2,
            toolMem3,
            toolMem4,
            barStaticItem1,
            barButtonItem1,
            barButtonItem2,
            barWorkspaceMenuItem1,
            ButtonAddMemory});
            barManager1.MaxItemId = 19;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolStripButtonOpen, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolStripButtonSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolStripButtonExp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolClose, "", true, true, false, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            bar1.Offset = 1;
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawBorder = false;
            bar1.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(bar1, "bar1");
            // 
            // toolStripButtonOpen
            // 
            resources.ApplyResources(toolStripButtonOpen, "toolStripButtonOpen");
            toolStripButtonOpen.Id = 0;
            toolStripButtonOpen.ImageOptions.Image = Multitest.Properties.Resources.Open_file;
            toolStripButtonOpen.Name = "toolStripButtonOpen";
            toolStripButtonOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolStripButtonOpen_ItemClick);
            // 
            // toolStripButtonSave
            // 
            resources.ApplyResources(toolStripButtonSave, "toolStripButtonSave");
            toolStripButtonSave.Id = 1;
            toolStripButtonSave.ImageOptions.Image = Multitest.Properties.Resources.document_save_all;
            toolStripButtonSave.Name = "toolStripButtonSave";
            toolStripButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolStripButtonSave_ItemClick);
            // 
            // barStaticItem1
            // 
            barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barStaticItem1.Id = 10;
            barStaticItem1.Name = "barStaticItem1";
            resources.ApplyResources(barStaticItem1, "barStaticItem1");
            barStaticItem1.Width = 30;
            // 
            // toolStripButtonExp
            // 
            resources.ApplyResources(toolStripButtonExp, "toolStripButtonExp");
            toolStripButtonExp.Id = 2;
            toolStripButtonExp.ImageOptions.Image = Multitest.Properties.Resources.Chart_xy_save;
            toolStripButtonExp.Name = "toolStripButtonExp";
            toolStripButtonExp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolStripButtonExp_ItemClick);
            // 
            // toolClose
            // 
            resources.ApplyResources(toolClose, "toolClose");
            toolClose.Id = 3;
            toolClose.ImageOptions.Image = Multitest.Properties.Resources.document_close_2;
            toolClose.Name = "toolClose";
            toolClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolClose_ItemClick);
            // 
            // bar2
            // 
            bar2.BarName = "Marker";
            bar2.DockCol = 1;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, ButtonAddMemory, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolMem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolMem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolMem3, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolMem4, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            bar2.Offset = 1150;
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableClose = true;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawBorder = false;
            bar2.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(bar2, "bar2");
            // 
            // ButtonAddMemory
            // 
            resources.ApplyResources(ButtonAddMemory, "ButtonAddMemory");
            ButtonAddMemory.Id = 18;
            ButtonAddMemory.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ButtonAddMemory.ImageOptions.Image")));
            ButtonAddMemory.Name = "ButtonAddMemory";
            ButtonAddMemory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ButtonAddMemory_ItemClick);
            // 
            // toolMem1
            // 
            resources.ApplyResources(toolMem1, "toolMem1");
            toolMem1.Id = 6;
            toolMem1.ImageOptions.Image = Multitest.Properties.Resources.flag_blue;
            toolMem1.Name = "toolMem1";
            toolMem1.Tag = "1";
            toolMem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolMem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolMem_Click);
            // 
            // toolMem2
            // 
            resources.ApplyResources(toolMem2, "toolMem2");
            toolMem2.Id = 7;
            toolMem2.ImageOptions.Image = Multitest.Properties.Resources.flag_green;
            toolMem2.Name = "toolMem2";
            toolMem2.Tag = "2";
            toolMem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolMem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolMem_Click);
            // 
            // toolMem3
            // 
            resources.ApplyResources(toolMem3, "toolMem3");
            toolMem3.Id = 8;
            toolMem3.ImageOptions.Image = Multitest.Properties.Resources.flag_magenta;
            toolMem3.Name = "toolMem3";
            toolMem3.Tag = "3";
            toolMem3.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolMem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolMem_Click);
            // 
            // toolMem4
            // 
            resources.ApplyResources(toolMem4, "toolMem4");
            toolMem4.Id = 9;
            toolMem4.ImageOptions.Image = Multitest.Properties.Resources.flag_black;
            toolMem4.Name = "toolMem4";
            toolMem4.Tag = "4";
            toolMem4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolMem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolMem_Click);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager1;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager1;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager1;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager1;
            // 
            // barDockingMenuItem1
            // 
            resources.ApplyResources(barDockingMenuItem1, "barDockingMenuItem1");
            barDockingMenuItem1.Id = 4;
            barDockingMenuItem1.Name = "barDockingMenuItem1";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(barButtonItem5, "barButtonItem5");
            barButtonItem5.Id = 5;
            barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(barButtonItem1, "barButtonItem1");
            barButtonItem1.Id = 11;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(barButtonItem2, "barButtonItem2");
            barButtonItem2.Id = 12;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barWorkspaceMenuItem1
            // 
            resources.ApplyResources(barWorkspaceMenuItem1, "barWorkspaceMenuItem1");
            barWorkspaceMenuItem1.Id = 17;
            barWorkspaceMenuItem1.Name = "barWorkspaceMenuItem1";
            barWorkspaceMenuItem1.ShowChecks = true;
            barWorkspaceMenuItem1.ShowMenuCaption = true;
            barWorkspaceMenuItem1.ShowNumbers = true;
            barWorkspaceMenuItem1.WorkspaceManager = workspaceManager1;
            // 
            // workspaceManager1
            // 
            workspaceManager1.TargetControl = this;
            // 
            // groupControl2
            // 
            groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl2.Controls.Add(label4);
            groupControl2.Controls.Add(udMrkStim);
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Name = "groupControl2";
            groupControl2.ShowCaption = false;
            // 
            // label4
            // 
            label4.AutoEllipsis = true;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // udMrkStim
            // 
            resources.ApplyResources(udMrkStim, "udMrkStim");
            udMrkStim.MenuManager = barManager1;
            udMrkStim.Name = "udMrkStim";
            udMrkStim.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("udMrkStim.Properties.Buttons"))))});
            udMrkStim.ValueChanged += new System.EventHandler(UdMrkStim_ValueChanged);
            // 
            // checkBoxMrk
            // 
            resources.ApplyResources(checkBoxMrk, "checkBoxMrk");
            checkBoxMrk.MenuManager = barManager1;
            checkBoxMrk.Name = "checkBoxMrk";
            checkBoxMrk.Properties.Caption = resources.GetString("checkBoxMrk.Properties.Caption");
            checkBoxMrk.CheckedChanged += new System.EventHandler(CheckBoxMrk_CheckedChanged);
            // 
            // checkBoxDiscret
            // 
            resources.ApplyResources(checkBoxDiscret, "checkBoxDiscret");
            checkBoxDiscret.MenuManager = barManager1;
            checkBoxDiscret.Name = "checkBoxDiscret";
            checkBoxDiscret.Properties.Caption = resources.GetString("checkBoxDiscret.Properties.Caption");
            checkBoxDiscret.CheckedChanged += new System.EventHandler(CheckBoxDiscret_CheckedChanged);
            // 
            // groupOrdinat
            // 
            groupOrdinat.Controls.Add(groupFormat);
            groupOrdinat.Controls.Add(groupY);
            resources.ApplyResources(groupOrdinat, "groupOrdinat");
            groupOrdinat.Name = "groupOrdinat";
            // 
            // groupFormat
            // 
            groupFormat.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupFormat.Controls.Add(labelFormatText);
            groupFormat.Controls.Add(labelFormat);
            groupFormat.Controls.Add(comboBoxFormat);
            resources.ApplyResources(groupFormat, "groupFormat");
            groupFormat.Name = "groupFormat";
            groupFormat.ShowCaption = false;
            // 
            // labelFormatText
            // 
            labelFormatText.AutoEllipsis = true;
            resources.ApplyResources(labelFormatText, "labelFormatText");
            labelFormatText.Name = "labelFormatText";
            // 
            // labelFormat
            // 
            labelFormat.AutoEllipsis = true;
            resources.ApplyResources(labelFormat, "labelFormat");
            labelFormat.Name = "labelFormat";
            // 
            // comboBoxFormat
            // 
            resources.ApplyResources(comboBoxFormat, "comboBoxFormat");
            comboBoxFormat.MenuManager = barManager1;
            comboBoxFormat.Name = "comboBoxFormat";
            comboBoxFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxFormat.Properties.Buttons"))))});
            comboBoxFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxFormat.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // groupY
            // 
            groupY.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupY.Controls.Add(comboBoxY);
            groupY.Controls.Add(labelY);
            resources.ApplyResources(groupY, "groupY");
            groupY.Name = "groupY";
            groupY.ShowCaption = false;
            // 
            // comboBoxY
            // 
            resources.ApplyResources(comboBoxY, "comboBoxY");
            comboBoxY.MenuManager = barManager1;
            comboBoxY.Name = "comboBoxY";
            comboBoxY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxY.Properties.Buttons"))))});
            comboBoxY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxY.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // labelY
            // 
            resources.ApplyResources(labelY, "labelY");
            labelY.Name = "labelY";
            // 
            // groupAbciss
            // 
            groupAbciss.Controls.Add(groupX);
            groupAbciss.Controls.Add(groupAtt);
            groupAbciss.Controls.Add(groupPh);
            groupAbciss.Controls.Add(groupF);
            groupAbciss.Controls.Add(groupP);
            resources.ApplyResources(groupAbciss, "groupAbciss");
            groupAbciss.Name = "groupAbciss";
            // 
            // groupX
            // 
            groupX.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupX.Controls.Add(labelXText);
            groupX.Controls.Add(labelX);
            groupX.Controls.Add(comboBoxX);
            resources.ApplyResources(groupX, "groupX");
            groupX.Name = "groupX";
            groupX.ShowCaption = false;
            // 
            // labelXText
            // 
            labelXText.AutoEllipsis = true;
            resources.ApplyResources(labelXText, "labelXText");
            labelXText.Name = "labelXText";
            // 
            // labelX
            // 
            labelX.AutoEllipsis = true;
            resources.ApplyResources(labelX, "labelX");
            labelX.Name = "labelX";
            // 
            // comboBoxX
            // 
            resources.ApplyResources(comboBoxX, "comboBoxX");
            comboBoxX.MenuManager = barManager1;
            comboBoxX.Name = "comboBoxX";
            comboBoxX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxX.Properties.Buttons"))))});
            comboBoxX.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxX.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // groupAtt
            // 
            groupAtt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupAtt.Controls.Add(comboBoxAtt);
            groupAtt.Controls.Add(labelAtt);
            resources.ApplyResources(groupAtt, "groupAtt");
            groupAtt.Name = "groupAtt";
            groupAtt.ShowCaption = false;
            // 
            // comboBoxAtt
            // 
            resources.ApplyResources(comboBoxAtt, "comboBoxAtt");
            comboBoxAtt.MenuManager = barManager1;
            comboBoxAtt.Name = "comboBoxAtt";
            comboBoxAtt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxAtt.Properties.Buttons"))))});
            comboBoxAtt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxAtt.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // labelAtt
            // 
            resources.ApplyResources(labelAtt, "labelAtt");
            labelAtt.Name = "labelAtt";
            // 
            // groupPh
            // 
            groupPh.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupPh.Controls.Add(comboBoxPh);
            groupPh.Controls.Add(labelPh);
            resources.ApplyResources(groupPh, "groupPh");
            groupPh.Name = "groupPh";
            groupPh.ShowCaption = false;
            // 
            // comboBoxPh
            // 
            resources.ApplyResources(comboBoxPh, "comboBoxPh");
            comboBoxPh.MenuManager = barManager1;
            comboBoxPh.Name = "comboBoxPh";
            comboBoxPh.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxPh.Properties.Buttons"))))});
            comboBoxPh.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxPh.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // labelPh
            // 
            resources.ApplyResources(labelPh, "labelPh");
            labelPh.Name = "labelPh";
            // 
            // groupF
            // 
            groupF.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupF.Controls.Add(labelFText);
            groupF.Controls.Add(comboBoxF);
            groupF.Controls.Add(labelF);
            resources.ApplyResources(groupF, "groupF");
            groupF.Name = "groupF";
            groupF.ShowCaption = false;
            // 
            // labelFText
            // 
            labelFText.AutoEllipsis = true;
            resources.ApplyResources(labelFText, "labelFText");
            labelFText.Name = "labelFText";
            // 
            // comboBoxF
            // 
            resources.ApplyResources(comboBoxF, "comboBoxF");
            comboBoxF.MenuManager = barManager1;
            comboBoxF.Name = "comboBoxF";
            comboBoxF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxF.Properties.Buttons"))))});
            comboBoxF.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxF.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // labelF
            // 
            labelF.AutoEllipsis = true;
            resources.ApplyResources(labelF, "labelF");
            labelF.Name = "labelF";
            // 
            // groupP
            // 
            groupP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupP.Controls.Add(labelPText);
            groupP.Controls.Add(comboBoxP);
            groupP.Controls.Add(labelP);
            resources.ApplyResources(groupP, "groupP");
            groupP.Name = "groupP";
            groupP.ShowCaption = false;
            // 
            // labelPText
            // 
            labelPText.AutoEllipsis = true;
            resources.ApplyResources(labelPText, "labelPText");
            labelPText.Name = "labelPText";
            // 
            // comboBoxP
            // 
            resources.ApplyResources(comboBoxP, "comboBoxP");
            comboBoxP.MenuManager = barManager1;
            comboBoxP.Name = "comboBoxP";
            comboBoxP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxP.Properties.Buttons"))))});
            comboBoxP.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxP.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // 
            // labelP
            // 
            labelP.AutoEllipsis = true;
            resources.ApplyResources(labelP, "labelP");
            labelP.Name = "labelP";
            // 
            // accGroupTests
            // 
            accGroupTests.Expanded = true;
            accGroupTests.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl, DevExpress.XtraBars.Navigation.HeaderElementAlignment.Right)});
            accGroupTests.Name = "accGroupTests";
            resources.ApplyResources(accGroupTests, "accGroupTests");
            // 
            // accordionControlSeparator1
            // 
            accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // accordionControlElement5
            // 
            accordionControlElement5.ContentContainer = accContainerAbsciss;
            accordionControlElement5.Expanded = true;
            accordionControlElement5.HeaderVisible = false;
            accordionControlElement5.Name = "accordionControlElement5";
            accordionControlElement5.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement5, "accordionControlElement5");
            // 
            // chart
            // 
            chart.AutoLayout = false;
            chart.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chart.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            chart.CrosshairOptions.ArgumentLineColor = System.Drawing.Color.Black;
            chart.CrosshairOptions.ValueLineColor = System.Drawing.Color.Black;
            chart.DataBindings = null;
            resources.ApplyResources(chart, "chart");
            chart.Legend.Name = "Default Legend";
            chart.Name = "chart";
            chart.PaletteRepository.Add("20-COLORS", new DevExpress.XtraCharts.Palette("20-COLORS", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(24, 92, 148), System.Drawing.Color.FromArgb(24, 92, 148)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(43, 74, 99), System.Drawing.Color.FromArgb(43, 74, 99)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(4, 46, 80), System.Drawing.Color.FromArgb(4, 46, 80)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(96, 163, 219), System.Drawing.Color.FromArgb(96, 163, 219)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(15, 147, 121), System.Drawing.Color.FromArgb(15, 147, 121)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(39, 98, 87), System.Drawing.Color.FromArgb(39, 98, 87)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(3, 79, 64), System.Drawing.Color.FromArgb(3, 79, 64)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(87, 218, 192), System.Drawing.Color.FromArgb(87, 218, 192)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(230, 104, 23), System.Drawing.Color.FromArgb(230, 104, 23)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(154, 98, 61), System.Drawing.Color.FromArgb(154, 98, 61)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(123, 51, 4), System.Drawing.Color.FromArgb(123, 51, 4)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(246, 156, 98), System.Drawing.Color.FromArgb(246, 156, 98)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(230, 23, 23), System.Drawing.Color.FromArgb(230, 23, 23)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(154, 61, 61), System.Drawing.Color.FromArgb(154, 61, 61)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(123, 4, 4), System.Drawing.Color.FromArgb(123, 4, 4)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(246, 98, 98), System.Drawing.Color.FromArgb(246, 98, 98)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(101, 24, 154), System.Drawing.Color.FromArgb(101, 24, 154)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(79, 45, 103), System.Drawing.Color.FromArgb(79, 45, 103)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(51, 4, 83), System.Drawing.Color.FromArgb(51, 4, 83)),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(170, 96, 221), System.Drawing.Color.FromArgb(170, 96, 221))}));
            chart.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Point;
            chart.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            chart.Scroll += new DevExpress.XtraCharts.ChartScrollEventHandler(Chart_Scroll);
            chart.Zoom += new DevExpress.XtraCharts.ChartZoomEventHandler(Chart_Zoom);
            chart.MouseDown += new System.Windows.Forms.MouseEventHandler(Marker_MouseDown);
            chart.MouseMove += new System.Windows.Forms.MouseEventHandler(Marker_MouseMove);
            chart.MouseUp += new System.Windows.Forms.MouseEventHandler(Marker_MouseUp);
            chart.Resize += new System.EventHandler(TChart_Resize);
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "mres";
            resources.ApplyResources(saveFileDialog1, "saveFileDialog1");
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "mres";
            resources.ApplyResources(openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialogS2P
            // 
            saveFileDialogS2P.DefaultExt = "s2p";
            resources.ApplyResources(saveFileDialogS2P, "saveFileDialogS2P");
            // 
            // saveFileDialog3
            // 
            saveFileDialog3.DefaultExt = "csv";
            resources.ApplyResources(saveFileDialog3, "saveFileDialog3");
            // 
            // accordionContentContainer1
            // 
            accordionContentContainer1.Name = "accordionContentContainer1";
            resources.ApplyResources(accordionContentContainer1, "accordionContentContainer1");
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem2)});
            popupMenu1.Name = "popupMenu1";
            // 
            // accordionControlElement9
            // 
            accordionControlElement9.Name = "accordionControlElement9";
            resources.ApplyResources(accordionControlElement9, "accordionControlElement9");
            accordionControlElement9.Visible = false;
            // 
            // accordionControlElement6
            // 
            accordionControlElement6.ContentContainer = accordionContentContainer1;
            accordionControlElement6.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement9});
            accordionControlElement6.Expanded = true;
            accordionControlElement6.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image)});
            accordionControlElement6.Name = "accordionControlElement6";
            accordionControlElement6.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement6, "accordionControlElement6");
            // 
            // accordionControlElement3
            // 
            accordionControlElement3.Name = "accordionControlElement3";
            accordionControlElement3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement3, "accordionControlElement3");
            // 
            // accordionControlElement4
            // 
            accordionControlElement4.Name = "accordionControlElement4";
            accordionControlElement4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement4, "accordionControlElement4");
            // 
            // accordionControlElement7
            // 
            accordionControlElement7.Name = "accordionControlElement7";
            accordionControlElement7.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement7, "accordionControlElement7");
            // 
            // FormResults
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainerControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FormResults";
            Load += new System.EventHandler(FormResults_Load);
            Shown += new System.EventHandler(FormResults_Shown);
            HelpRequested += new System.Windows.Forms.HelpEventHandler(FormResults_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accordion)).EndInit();
            accordion.ResumeLayout(false);
            accContainerAbsciss.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupMarker)).EndInit();
            groupMarker.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboMrk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(udMrkStim.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkBoxMrk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkBoxDiscret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupOrdinat)).EndInit();
            groupOrdinat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupFormat)).EndInit();
            groupFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboBoxFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupY)).EndInit();
            groupY.ResumeLayout(false);
            groupY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupAbciss)).EndInit();
            groupAbciss.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupX)).EndInit();
            groupX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboBoxX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupAtt)).EndInit();
            groupAtt.ResumeLayout(false);
            groupAtt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxAtt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupPh)).EndInit();
            groupPh.ResumeLayout(false);
            groupPh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxPh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupF)).EndInit();
            groupF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboBoxF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupP)).EndInit();
            groupP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboBoxP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
