using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
            Ui.On<FormPLDConnect>(f =>
            {
                ListView list = Ui.All(f).OfType<ListView>().First();
                Ui.Until(() => (bool)f.Invoke(new Func<bool>(() => list.Items.Count > 0)));
                f.Invoke(new Action(() =>
                {
                    ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.ForeColor == Color.Black);
                    item.Focused = true;
                    item.Selected = true;
                    f.DialogResult = DialogResult.OK;
                }));
            });
            ((ToggleSwitch)frame.Controls.Find(slot, true)[0]).IsOn = true;
        }

        static void Set(Control frame, string name, decimal value) => ((SpinEditDE)frame.Controls.Find(name, true)[0]).Value = value;

        /// <summary>
        /// Generator 1 at 1000 MHz / -5 dBm, sensor 1 (and 2) at 1000 MHz averaging 16; a full run that the
        /// first sensor ends when it stops giving readings after 10 points; resultsShown gets the results window.
        /// </summary>
        internal static MainForm Run(bool twoSensors, Action<FormResults> resultsShown)
        {
            MainForm main = Ui.Start();
            Control frame = main.GetTest(0).GetFrame();
            Connect(frame, "connectPLG1");
            Connect(frame, "connectPLS1");
            if (twoSensors) Connect(frame, "connectPLS2");
            FramePLG gen = Ui.All(frame).OfType<FramePLG>().First();
            Set(gen, "spinEditStart", 1000);
            Set(gen, "spinEditPower", -5);
            foreach (FramePLS sensor in Ui.All(frame).OfType<FramePLS>().Where(s => s.Connected))
            {
                Set(sensor, "spinEditFreq", 1000);
                ((ComboBoxEdit)sensor.Controls.Find("comboBoxAverVal", true)[0]).SelectedIndex = 2;
            }
            ChartControl chart = Ui.All(frame).OfType<ChartControl>().First();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (chart.Series[0].Points.Count < 10) return;
                timer.Stop();
                Ui.All(frame).OfType<FramePLS>().First().Running = false;
            };
            timer.Start();
            Ui.On<FormResults>(f => { resultsShown(f); f.Close(); });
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
                Assert.Equal("Измерения завершены", Ui.Status(main));
                Assert.False(((ToolStripButton)Ui.Item(main, "Запуск")).Checked);
                Assert.True(Ui.Item(main, "Результаты").Enabled);
                Assert.True(Ui.All(main).OfType<TabPane>().First().Enabled);
                CTestData data = main.GetTest(0).GetTestData();
                Assert.Equal("PLS20 200001", data.NamesMeasure[0]);
                Assert.True(data.CurrentLength >= 10);
                Assert.InRange(data.GetValue(0, 0, 0, 0, 0, 0).Re, -6, -4);
                main.Close();
            });
        }
    
        [Fact]
        public void ResultsWindowShowsTracesMarkersMemoriesAndExportsAndKeepsResults()
        {
            string dir = System.IO.Path.Combine(Ui.Root, "results");
            System.IO.Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                string list = null, format = null;
                int live = 0, memory = 0, annotations = 0;
                MainForm main = Run(true, f =>
                {
                    var accordion = Ui.All(f).OfType<AccordionControl>().First();
                    list = accordion.Elements[0].Elements[0].Text;
                    format = Ui.All(f).OfType<Label>().First(l => l.Name == "labelFormatText").Text;
                    ChartControl chart = Ui.All(f).OfType<ChartControl>().First();
                    live = chart.Series.Cast<Series>().Count(s => s.Visible && s.Points.Count > 0);
                    ((CheckEdit)Ui.All(f).First(c => c.Name == "checkBoxMrk")).Checked = true;
                    annotations = chart.AnnotationRepository.Count;
                    Ui.On<TraceSelector>(t => { Ui.All(t).OfType<ListBox>().First().SelectedIndex = 1; t.DialogResult = DialogResult.OK; });
                    Ui.On(b => b.Text == "Внимание!", b => b.DialogResult = DialogResult.OK);
                    Ui.Item(f, "В память").PerformClick();
                    memory = chart.Series[4].Visible ? chart.Series[4].Points.Count : 0;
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
                string[] csv = System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "r.csv"));
                Assert.StartsWith("!" + saved.NamesMeasure[0], csv[0]);
                Assert.Matches(@"^0,-?\d+(\.\d+)?$", csv[1]);
                Assert.Contains("\t", System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "r.txt"))[1]);
                Assert.Equal(0x89, System.IO.File.ReadAllBytes(System.IO.Path.Combine(dir, "r.png"))[0]);
                main.Close();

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
                Assert.Equal(saved.GetValue(1, 3, 0, 0, 0, 0).Re, opened.GetValue(1, 3, 0, 0, 0, 0).Re, 2);
                main.Close();
            });
        }
}
}
