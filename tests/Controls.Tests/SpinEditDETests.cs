/*
 * Drives a SpinEditDE placed on a shown form through its on-screen keypad, the way a user would.
 * The keypad is opened by calling the editor's non-public click handler, buttons are clicked by
 * control name, and Application.DoEvents is run after each step so the clicks and the keypad's
 * showing or hiding take effect before the asserts. xUnit builds a new instance per test, so each
 * case starts from value 5 with limits 0 to 60, and Dispose closes that form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalteRen;
using ScreenKeyboard;
using Xunit;

namespace Controls.Tests
{
    /// <summary>The keypad of a SpinEditDE, as the user works it: open it, type digits, confirm with a unit button.</summary>
    public class SpinEditDETests : IDisposable
    {
        readonly Form form = new Form();
        /// <summary>
        /// The first test relies on these settings: it expects button_one to read "мВ", and a value
        /// entered with it to come back in volts.
        /// </summary>
        readonly SpinEditDE spin = new SpinEditDE { Unit = "В", MinValue = 0, MaxValue = 60, DecimalPlaces = 1, PowMiddle = 0, PowBottom = -3 };

        public SpinEditDETests()
        {
            form.Controls.Add(spin);
            form.Show();
            spin.Value = 5;
        }

        public void Dispose() => form.Dispose();

        /// <summary>Opens the keypad as the editor's keypad button does and gives it.</summary>
        Keyboard OpenKeypad()
        {
            // The handler is private, so it is reached by reflection with a null sender and null
            // event args; if it is renamed, GetMethod returns null and Invoke throws.
            typeof(SpinEditDE).GetMethod("ShowKeyboard_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(spin, new object[] { null, null });
            Application.DoEvents();
            // Single fails unless exactly one visible Keyboard is open.
            return Application.OpenForms.OfType<Keyboard>().Single(k => k.Visible);
        }

        static void Press(Keyboard keypad, params string[] buttons)
        {
            // Find searches only the keypad's direct children, and [0] throws if no button has
            // that name.
            foreach (string name in buttons) ((Button)keypad.Controls.Find(name, false)[0]).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void KeypadShowsTheValueAndEntryWithAPrefixComesBackInTheBaseUnit()
        {
            Keyboard keypad = OpenKeypad();
            Assert.Equal("5", keypad.getValue());
            Assert.Equal("мВ", keypad.Controls.Find("button_one", false)[0].Text);

            // The typed 120 is confirmed in millivolts, so 120 × 10^-3 gives 0.12 V.
            Press(keypad, "button_1", "button_2", "button_0", "button_one");

            Assert.False(keypad.Visible);
            Assert.Equal(0.12m, spin.Value);
        }

        [Fact]
        public void KeypadEntryAboveMaxValueIsClamped()
        {
            Keyboard keypad = OpenKeypad();
            // 75 is above MaxValue 60, so the value is held at 60.
            Press(keypad, "button_7", "button_5", "button_two");
            Assert.Equal(60m, spin.Value);
        }

        [Fact]
        public void KeypadEntryIsKeptWhenBothLimitsAreZero()
        {
            // With MinValue and MaxValue both 0, the test expects no clamping at all.
            spin.MaxValue = 0;
            Keyboard keypad = OpenKeypad();
            Press(keypad, "button_7", "button_5", "button_two");
            Assert.Equal(75m, spin.Value);
        }
    }
}
