using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CommonLib;
using Multitest;
using TestRTM;
using Xunit;

namespace TestPLDGain.Tests
{
    /// <summary>
    /// CTest_PLDGain on a shown form, connected through a profile (as Multitest opens one) to the simulated
    /// generator and power meter of instruments.conf: sweep 100..600 MHz, 11 points, at -5 dBm
    /// (clear of 1 GHz, where a generator stays after a reset).
    /// </summary>
    public class PLDGainTests
    {
        const string Profile = "<PLDGain><CTestParameters><PLG><freqStart>100</freqStart><freqStop>600</freqStop>"
            + "<pwrStart>-5</pwrStart><LastUsedAddress>USB0::0x0001::0x0040::100001::INSTR</LastUsedAddress></PLG>"
            + "<PLS><LastUsedAddress>USB0::0x0001::0x0042::200001::INSTR</LastUsedAddress></PLS></CTestParameters></PLDGain>";

        static CTest_PLDGain Connected(Form form, XmlNode profile)
        {
            var test = new CTest_PLDGain();
            form.Controls.Add(test);
            form.Show();
            Assert.True(test.Deserialize(profile));
            return test;
        }

        static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        static CTestData Run(CTest_PLDGain test)
        {
            bool proc = true, pause = false;
            Assert.Equal("", test.RunTest(0, 0, 0, 0, ref proc, false, ref pause));
            return ((ITestInterface)test).GetTestData();
        }

        [Fact]
        public void RunGivesTransferOfEachPoint()
        {
            using (var form = new Form())
            {
                CTestData data = Run(Connected(form, Xml(Profile).DocumentElement));
                Assert.Equal(11, data.xs[0].Length);
                for (int i = 0; i < 11; i++)
                {
                    double output = data.GetValue(1, i, 0, 0, i, 0).Re;
                    Assert.Equal(100 + 50 * i, data.xs[0][i], 6);
                    // the meter follows the generator's frequency, else it reads its -70 dBm floor
                    Assert.InRange(output, -5.5, -4.5);
                    Assert.Equal(output + 5, data.GetValue(0, i, 0, 0, i, 0).Re, 9);
                }
            }
        }

        [Fact]
        public void CalibratedRunSubtractsOffsetOfEachFrequency()
        {
            using (var form = new Form())
            using (var timer = new Timer { Interval = 100 })
            {
                CTest_PLDGain test = Connected(form, Xml(Profile).DocumentElement);
                FramePLSGain frame = test.Controls[0].Controls.OfType<FramePLSGain>().Single();
                // The user answers OK to "connect the generator to the meter", then to "done".
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm")
                    .ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                timer.Start();
                frame.buttonDoNorm.PerformClick();
                CPLSGainParam cal = frame.GetData();
                Assert.Equal("100 - 600 МГц", frame.labelInfoCalibrationRange.Text);
                frame.checkBoxCalibration.IsOn = true;
                CTestData data = Run(test);
                for (int i = 0; i < 11; i++)
                {
                    double output = data.GetValue(1, i, 0, 0, i, 0).Re;
                    Assert.Equal(data.xs[0][i], cal.CalibFreq[i], 6);
                    // generator straight into the meter: the offset is the meter's noise around 0 dB
                    Assert.InRange(cal.CalibData[i], -0.5, 0.5);
                    Assert.Equal(output + 5 - cal.CalibData[i], data.GetValue(0, i, 0, 0, i, 0).Re, 9);
                }
            }
        }
    }
}
