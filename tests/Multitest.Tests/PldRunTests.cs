/*
 * UI tests that drive the Multitest main window the way a user would, through the Ui helpers.
 * Connect answers the device dialog and turns on a slot's switch. Run sets up the simulated
 * generator and sensors, starts a measurement, stops it once the live chart has 10 points, and
 * hands the results window to a callback. WithGain loads the gain plugin and opens a profile for
 * it. Ui.On handlers only answer forms that appear after they are registered, so every test
 * registers them before the click that opens the form. Assertions run after the click returns,
 * once the handlers have filled in their local variables.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using ComplexNumbers;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using JalteRen;
using TestRTM;
using Xunit;

namespace Multitest.Tests
{
    public class PldRunTests
    {
        /// <summary>Turns a slot's switch on and picks the first free simulated device in FormPLDConnect.</summary>
        internal static void Connect(Control frame, string slot)
        {
            // The handler is registered before the switch is turned on, because turning it on is
            // what brings up the connect dialog.
            Ui.On<FormPLDConnect>(f =>
            {
                ListView list = Ui.All(f).OfType<ListView>().First();
                // The device list fills in after the dialog opens, so the handler pumps messages
                // until it has items.
                Ui.Until(() => (bool)f.Invoke(new Func<bool>(() => list.Items.Count > 0)));
                f.Invoke(new Action(() =>
                {
                    // First throws if no item is drawn in black, and that fails the test.
                    ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.ForeColor == Color.Black);
                    item.Focused = true;
                    item.Selected = true;
                    f.DialogResult = DialogResult.OK;
                }));
            });
            ((ToggleSwitch)frame.Controls.Find(slot, true)[0]).IsOn = true;
        }

        /// <summary>
        /// Controls.Find searches nested controls by name; indexing [0] throws if the name is
        /// missing.
        /// </summary>
        static void Set(Control frame, string name, decimal value) => ((SpinEditDE)frame.Controls.Find(name, true)[0]).Value = value;

        /// <summary>
        /// Each point's first value is the plotted Y value, so the array is the trace in point
        /// order.
        /// </summary>
        static double[] Readings(Series series) => series.Points.Cast<SeriesPoint>().Select(p => p.Values[0]).ToArray();

        /// <summary>The live chart of the monitoring frame: series i holds sensor i's readings, one each 0.1 s.</summary>
        static ChartControl Live(MainForm main) => Ui.All(main.GetTest(0).GetFrame()).OfType<ChartControl>().First();

        /// <summary>
        /// Generator 1 at 1000 MHz / -5 dBm, sensor 1 (and 2) at 1000 MHz averaging 16; a full run that the
        /// first sensor ends when it stops giving readings after 10 points; resultsShown gets the results window.
        /// </summary>
        internal static MainForm Run(bool twoSensors, Action<FormResults> resultsShown)
        {
            MainForm main = Ui.Start();
            Control frame = main.GetTest(0).GetFrame();
            // The generator is connected first, then one or two sensors, each through its own
            // dialog.
            Connect(frame, "connectPLG1");
            Connect(frame, "connectPLS1");
            if (twoSensors) Connect(frame, "connectPLS2");
            FramePLG gen = Ui.All(frame).OfType<FramePLG>().First();
            Set(gen, "spinEditStart", 1000);
            Set(gen, "spinEditPower", -5);
            // Only sensors whose Connected is true get the frequency and averaging, so the unused
            // second slot is left alone when twoSensors is false.
            foreach (FramePLS sensor in Ui.All(frame).OfType<FramePLS>().Where(s => s.Connected))
            {
                Set(sensor, "spinEditFreq", 1000);
                ((ComboBoxEdit)sensor.Controls.Find("comboBoxAverVal", true)[0]).SelectedIndex = 2;
            }
            ChartControl chart = Ui.All(frame).OfType<ChartControl>().First();
            // The timer ticks on the UI thread every 50 ms. Once series 0 has 10 points, it stops
            // itself and clears the first sensor's Running, which ends the run.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (chart.Series[0].Points.Count < 10) return;
                timer.Stop();
                Ui.All(frame).OfType<FramePLS>().First().Running = false;
            };
            timer.Start();
            // The results window is closed after the callback so that the click on "Запуск" can
            // return.
            Ui.On<FormResults>(f => { resultsShown(f); f.Close(); });
            // The caller's assertions rely on PerformClick returning only after the run and the
            // results window are done.
            Ui.Item(main, "Запуск").PerformClick();
            return main;
        }

        [Fact]
        public void FullRunPlotsTheSensorPowerAndEndsWithTheResultsWindow()
        {
            Ui.Run(() =>
            {
                bool shown = false;
                MainForm main = Run(false, f => shown = true);
                Assert.True(shown);
                // After the run, the start button is unchecked, while the results button and the
                // tab pane are enabled again.
                Assert.Equal("Измерения завершены", Ui.Status(main));
                Assert.False(((ToolStripButton)Ui.Item(main, "Запуск")).Checked);
                Assert.True(Ui.Item(main, "Результаты").Enabled);
                Assert.True(Ui.All(main).OfType<TabPane>().First().Enabled);
                CTestData data = main.GetTest(0).GetTestData();
                Assert.Equal("PLS20 200001", data.NamesMeasure[0]);
                Assert.True(data.CurrentLength >= 10);
                // Stored value k of sensor 0 is read at the last index; the first CurrentLength
                // live points must be exactly these values.
                double[] stored = Enumerable.Range(0, data.CurrentLength).Select(k => data.GetValue(0, 0, 0, 0, 0, k).Re).ToArray();
                Assert.Equal(Readings(Live(main).Series[0]).Take(stored.Length), stored);
                // The generator is at -5 dBm, so each reading must fall between -6 and -4. More
                // than one distinct value rules out one reading stored over and over.
                Assert.All(stored, v => Assert.InRange(v, -6, -4));
                Assert.True(stored.Distinct().Count() > 1);
                main.Close();
            });
        }
    
        [Fact]
        public void ResultsWindowShowsTracesMarkersMemoriesAndExportsAndKeepsResults()
        {
            // Exported and saved files go to a folder under Ui.Root, which the Ui static
            // constructor recreates.
            string dir = System.IO.Path.Combine(Ui.Root, "results");
            System.IO.Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                string list = null, format = null;
                int live = 0, memory = 0, annotations = 0;
                double[][] shown = null;
                MainForm main = Run(true, f =>
                {
                    var accordion = Ui.All(f).OfType<AccordionControl>().First();
                    list = accordion.Elements[0].Elements[0].Text;
                    format = Ui.All(f).OfType<Label>().First(l => l.Name == "labelFormatText").Text;
                    ChartControl chart = Ui.All(f).OfType<ChartControl>().First();
                    // Only series that are visible and have points are counted; with two sensors
                    // this must be 2.
                    live = chart.Series.Cast<Series>().Count(s => s.Visible && s.Points.Count > 0);
                    shown = chart.Series.Cast<Series>().Take(2).Select(Readings).ToArray();
                    ((CheckEdit)Ui.All(f).First(c => c.Name == "checkBoxMrk")).Checked = true;
                    annotations = chart.AnnotationRepository.Count;
                    // Both handlers are registered before "В память", which asks for a trace
                    // (index 1 is chosen) and then shows a warning that is confirmed with OK.
                    Ui.On<TraceSelector>(t => { Ui.All(t).OfType<ListBox>().First().SelectedIndex = 1; t.DialogResult = DialogResult.OK; });
                    Ui.On(b => b.Text == "Внимание!", b => b.DialogResult = DialogResult.OK);
                    Ui.Item(f, "В память").PerformClick();
                    // Series 4 is counted only if it is visible; otherwise memory stays 0 and the
                    // assertion against CurrentLength fails.
                    memory = chart.Series[4].Visible ? chart.Series[4].Points.Count : 0;
                    // Each export is answered with its own file and the 1-based filter index: 1
                    // for csv, 2 for txt, 3 for png.
                    foreach (var e in new[] { Tuple.Create("r.csv", 1), Tuple.Create("r.txt", 2), Tuple.Create("r.png", 3) })
                    {
                        Ui.OnFile(System.IO.Path.Combine(dir, e.Item1), e.Item2);
                        Ui.Item(f, "Экспорт").PerformClick();
                    }
                    Ui.OnFile(System.IO.Path.Combine(dir, "r.mres"));
                    Ui.Item(f, "Сохранить").PerformClick();
                });
                CTestData saved = main.GetTest(0).GetTestData();
                Assert.Equal("Мониторинг PLD", list);
                Assert.Equal("дБм", format);
                Assert.Equal(2, live);
                Assert.True(annotations > 0);
                Assert.Equal(saved.CurrentLength, memory);
                // each time point shows the reading its sensor gave at that time, not the first one repeated
                for (int s = 0; s < 2; s++)
                {
                    Assert.Equal(Readings(Live(main).Series[s]).Take(saved.CurrentLength), shown[s]);
                    Assert.True(shown[s].Distinct().Count() > 1);
                }
                string[] csv = System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "r.csv"));
                // The csv header starts with "!" and the first measure name. Each data row is an
                // index and a number, starting at 0.
                Assert.StartsWith("!" + saved.NamesMeasure[0], csv[0]);
                Assert.Matches(@"^0,-?\d+(\.\d+)?$", csv[1]);
                Assert.Contains("\t", System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "r.txt"))[1]);
                // 0x89 is the first byte of the PNG file signature.
                Assert.Equal(0x89, System.IO.File.ReadAllBytes(System.IO.Path.Combine(dir, "r.png"))[0]);
                main.Close();

                // Start without resume deletes last.mpr, so the new window has no test data until
                // the saved file is opened.
                main = Ui.Start();
                Assert.Null(main.GetTest(0).GetTestData());
                Ui.On<FormResults>(f =>
                {
                    Ui.OnFile(System.IO.Path.Combine(dir, "r.mres"));
                    Ui.Item(f, "Открыть").PerformClick();
                    f.Close();
                });
                Ui.Item(main, "Результаты").PerformClick();
                CTestData opened = main.GetTest(0).GetTestData();
                Assert.Equal(saved.NamesMeasure, opened.NamesMeasure);
                // The opened value must match the saved one to two decimal places.
                Assert.Equal(saved.GetValue(1, 3, 0, 0, 0, 0).Re, opened.GetValue(1, 3, 0, 0, 0, 0).Re, 2);
                main.Close();
            });
        }

        /// <summary>
        /// Multitest with TestPLDGain.dll in its Plugins folder, the gain tab connected through a profile to the
        /// simulated generator (with the PLG settings given) and power meter; body gets the main window and the gain test.
        /// </summary>
        static void WithGain(string plg, Action<MainForm, ITestInterface> body)
        {
            // The plugin is copied into Plugins before Start so the main window loads it. The
            // finally block deletes it, so later tests see only the monitoring plugin.
            string plugin = Path.Combine(Ui.Root, "work", "Plugins", "TestPLDGain.dll");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../009_TestPLDGainProperties/bin/Debug/net48/TestPLDGain.dll"), plugin);
            try
            {
                Ui.Run(() =>
                {
                    MainForm main = Ui.Start();
                    // First throws if the plugin did not load a test named "PLDGain".
                    ITestInterface gain = Enumerable.Range(0, main.TestCount).Select(main.GetTest).First(t => t.GetName() == "PLDGain");
                    string profile = Path.Combine(Ui.Root, "gain.mpr");
                    // The profile puts the given PLG settings next to the addresses of the
                    // simulated generator and power meter.
                    File.WriteAllText(profile, "<Tests><MainSettings/><Profile><PLDGain><CTestParameters><PLG>" + plg
                        + "<LastUsedAddress>USB0::0x0001::0x0040::100001::INSTR</LastUsedAddress></PLG><PLS><LastUsedAddress>"
                        + "USB0::0x0001::0x0042::200001::INSTR</LastUsedAddress></PLS></CTestParameters></PLDGain></Profile></Tests>");
                    Assert.True(main.OpenProfile(profile));
                    body(main, gain);
                    main.Close();
                });
            }
            finally
            {
                File.Delete(plugin);
            }
        }

        [Fact]
        public void AZeroTransferReadingIsPlottedAndAMarkerOnTheLastPointSurvivesAFormatSwitch()
        {
            WithGain("<modeFP>1</modeFP><freqStart>100</freqStart><pwrStart>-5</pwrStart><pwrStop>5</pwrStop>", (main, gain) =>
            {
                bool proc = true, pause = false;
                // RunTest returns an empty string when the run succeeds.
                Assert.Equal("", gain.RunTest(0, 0, 0, 0, ref proc, false, ref pause));
                // a power sweep -5..5 dBm at 100 MHz; the meter read exactly the generator's 0 dBm (point 5 of 11)
                gain.GetTestData().SetValue((Complex)0.0, 0, 5, 0, 0, 5, 0);
                string[] dbm = null;
                string marker = null;
                double[] db = null, power = null;
                Ui.On<FormResults>(f =>
                {
                    ChartControl chart = Ui.All(f).OfType<ChartControl>().First();
                    var format = (ComboBoxEdit)Ui.All(f).First(c => c.Name == "comboBoxFormat");
                    ((CheckEdit)Ui.All(f).First(c => c.Name == "checkBoxMrk")).Checked = true;
                    ((SpinEdit)Ui.All(f).First(c => c.Name == "udMrkStim")).Value = 5;
                    // Format index 1 is checked with markers on and the marker at stimulus 5. The
                    // check covers the dBm legend, which must show only the second measure, and
                    // the marker text.
                    format.SelectedIndex = 1;
                    power = Readings(chart.Series[1]);
                    dbm = chart.Series.Cast<Series>().Where(s => s.Visible).Select(s => s.LegendText).ToArray();
                    marker = ((TextAnnotation)chart.AnnotationRepository[0]).Text;
                    // Back in format 0, all 11 points must still be plotted, and the zero reading
                    // at point 5 must be exactly 0, not dropped.
                    format.SelectedIndex = 0;
                    db = Readings(chart.Series[0]);
                    f.Close();
                });
                Ui.Item(main, "Результаты").PerformClick();
                Assert.Equal(new[] { gain.GetTestData().NamesMeasure[1] + " [дБм]" }, dbm);
                Assert.StartsWith(" X: 5\n", marker);
                // The sweep goes from -5 to 5 dBm, so the last and first power readings must
                // differ by about 10.
                Assert.InRange(power[10] - power[0], 9.5, 10.5);
                Assert.Equal(11, db.Length);
                Assert.Equal(0, db[5]);
            });
        }

        [Fact]
        public void UnwrappedPhaseOfTwoComplexTracesAddsEachTurnOnce()
        {
            WithGain("<freqStart>1000</freqStart><freqStop>2000</freqStop><pwrStart>-5</pwrStart>", (main, gain) =>
            {
                bool proc = true, pause = false;
                Assert.Equal("", gain.RunTest(0, 0, 0, 0, ref proc, false, ref pause));
                // both traces turn by 20 degrees a point from 150, so the raw phase wraps once, after point 1
                CTestData data = gain.GetTestData();
                data.TypesMeasure[0] = data.TypesMeasure[1] = "S";
                for (int k = 0; k < 11; k++)
                {
                    Complex v;
                    // Point k is a unit phasor at 150+20k degrees, running from 150 up to 350.
                    v.Re = Math.Cos((150 + 20 * k) * Math.PI / 180);
                    v.Im = Math.Sin((150 + 20 * k) * Math.PI / 180);
                    data.SetValue(v, 0, k, 0, 0, 0, 0);
                    data.SetValue(v, 1, k, 0, 0, 0, 0);
                }
                double[][] phase = null;
                Ui.On<FormResults>(f =>
                {
                    ((ComboBoxEdit)Ui.All(f).First(c => c.Name == "comboBoxFormat")).SelectedIndex = 2;
                    phase = Ui.All(f).OfType<ChartControl>().First().Series.Cast<Series>().Take(2).Select(Readings).ToArray();
                    f.Close();
                });
                Ui.Item(main, "Результаты").PerformClick();
                double[] expected = Enumerable.Range(0, 11).Select(k => 150.0 + 20 * k).ToArray();
                // Rounding to 6 decimals absorbs the floating error of cos, sin and the angle
                // conversion.
                Assert.Equal(expected, phase[0].Select(p => Math.Round(p, 6)));
                Assert.Equal(expected, phase[1].Select(p => Math.Round(p, 6)));
            });
        }

        [Fact]
        public void AGainRunOfTheMainWindowWithTheCalibrationSwitchOnAndNoCalibrationShowsTheNoticeAndItsResults()
        {
            WithGain("<freqStart>1000</freqStart><freqStop>2000</freqStop><pwrStart>-5</pwrStart>", (main, gain) =>
            {
                // The calibration switch is on, but no calibration was done, so the run must show
                // the "Калибровка не выполнена." notice in a FormProcess.
                Ui.All(gain.GetFrame()).OfType<FramePLSGain>().First().checkBoxCalibration.IsOn = true;
                bool notice = false, results = false;
                // The notice handler only records that it was seen and does not close the form.
                Ui.On(f => f is FormProcess && Ui.All(f).OfType<Label>().Any(l => l.Text == "Калибровка не выполнена."), f => notice = true);
                Ui.On<FormResults>(f => { results = true; f.Close(); });
                Ui.Item(main, "Запуск").PerformClick();
                Assert.True(notice);
                Assert.True(results);
                Assert.Equal("Измерения завершены", Ui.Status(main));
                // The run must still finish and fill all 11 points of the sweep, and the main
                // window must stay visible.
                Assert.Equal(11, gain.GetTestData().xs[0].Length);
                Assert.True(main.Visible);
            });
        }
}
}
