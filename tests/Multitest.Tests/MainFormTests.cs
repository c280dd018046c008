/*
 * Drives Multitest's main window through the Ui helpers. Each test starts a fresh MainForm on the
 * STA thread that Ui.Run creates, performs toolbar clicks and checks buttons, status text, the
 * clipboard or test data, then closes the window. A dialog is answered only if a handler matching
 * it was registered before the click that opens it, because Ui's timer answers only shown forms
 * that a pending handler matches.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Multitest.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartLoadsThePldMonitoringPlugInWithFourGeneratorAndFourSensorSlots()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                Assert.Equal(1, main.TestCount);
                Assert.Equal("PLD", main.GetTest(0).GetName());
                Control frame = main.GetTest(0).GetFrame();
                // Ui.All walks the frame's whole control tree, so toggles nested in panels are
                // counted too, not only direct children.
                Assert.Equal(8, Ui.All(frame).OfType<ToggleSwitch>().Count(s => s.Name.StartsWith("connectPL")));
                Assert.True(frame.Visible);
                main.Close();
            });
        }

        [Fact]
        public void StepRunWithoutLicenceAsksForRegistrationAndRunsNothing()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                string text = null;
                // Registered before the click; the handler copies the box's text into text through
                // its msgbox_text field and presses OK so PerformClick can return.
                Ui.OnMessage(DialogResult.OK, t => text = t);
                var step = (ToolStripButton)Ui.Item(main, "Пошагово");
                step.PerformClick();
                Assert.StartsWith("Не удалось проверить состояние лицензии.", text);
                // An unchecked button and a null GetTestData together show that the step run never
                // started.
                Assert.False(step.Checked);
                Assert.Null(main.GetTest(0).GetTestData());
                main.Close();
            });
        }

        [Fact]
        public void ToolbarConnectsAndDisconnectsTheBenchInstrumentsOfTheProfile()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                var r4m = (ToolStripButton)Ui.Item(main, "Р4М");
                string error = null;
                Ui.OnMessage(DialogResult.OK, t => error = t);
                // Ui.Start leaves no profile loaded, so this click raises an error box and the
                // button does not stay checked.
                r4m.PerformClick();
                Assert.NotNull(error);
                Assert.False(r4m.Checked);

                string bench = Path.Combine(Ui.Root, "bench.mpr");
                // All three instrument addresses point to the loopback address. The empty Profile
                // element gives OpenProfile the MainSettings part it requires.
                File.WriteAllText(bench, "<Tests><MainSettings><Address_R4M>127.0.0.1</Address_R4M><Address_G7M>127.0.0.1</Address_G7M>"
                    + "<Address_X5M>127.0.0.1</Address_X5M></MainSettings><Profile/></Tests>");
                Assert.True(main.OpenProfile(bench));
                // Each pair holds a toolbar caption and the text the status message must end with
                // after connecting.
                foreach (var device in new[] { new[] { "Р4М", "Р4М" }, new[] { "Г7М", "фазового шума" }, new[] { "СК4М", "СК4М" } })
                {
                    var item = (ToolStripButton)Ui.Item(main, device[0]);
                    item.PerformClick();
                    Assert.True(item.Checked);
                    // Ui.Status reads the first ToolStripStatusLabel found in the window.
                    Assert.StartsWith("Успешное соединение", Ui.Status(main));
                    Assert.EndsWith(device[1], Ui.Status(main));
                    // A second click on a checked button disconnects and unchecks it.
                    item.PerformClick();
                    Assert.False(item.Checked);
                }
                // bench.mpr has no R4_MaxFreq element, so this value does not come from the
                // profile.
                Assert.Equal(20000, main.GetParameter("R4_MaxFreq"));
                main.Close();
            });
        }

        [Fact]
        public void StatusBarListsTheUsbInstrumentsAndCopiesOneToTheClipboard()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                var list = (ToolStripDropDownButton)Ui.Item(main, "USB-устройства");
                list.ShowDropDown();
                // The sequence is compared in order, so both the entries and their order are
                // checked.
                Assert.Equal(new[] { "USB0::0x0001::0x0040::100001::INSTR", "USB0::0x0001::0x0040::100002::INSTR",
                    "USB0::0x0001::0x0042::200001::INSTR", "USB0::0x0001::0x0042::200002::INSTR" },
                    list.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Index 2 is the third entry; clicking it should put that entry's text on the
                // clipboard.
                list.DropDownItems[2].PerformClick();
                Assert.Equal("USB0::0x0001::0x0042::200001::INSTR", Clipboard.GetText());
                main.Close();
            });
        }

        [Fact]
        public void AboutBoxShowsTheVersion()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                string text = null;
                // The handler reads the first Label in depth-first order and closes the box so the
                // About click returns.
                Ui.On<FormAbout>(f => { text = Ui.All(f).OfType<Label>().First().Text; f.Close(); });
                Ui.Item(main, "О программе").PerformClick();
                Assert.Contains("Версия: " + typeof(MainForm).Assembly.GetName().Version, text);
                main.Close();
            });
        }
    }
}
