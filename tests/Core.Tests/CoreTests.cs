/*
 * Tests the signal-processing, data and device-frame code through its public members. Each test
 * builds its own inputs and checks results against hand-worked numbers, so the tests share no
 * state except the process culture. The culture test saves and restores that culture. Two helpers
 * sit beside the tests: WriteS2P turns Touchstone output back into numbers, and WaitFor polls a
 * running power-sensor frame.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ComplexNumbers;
using Multitest;
using Statistis;
using TestRTM;
using Xunit;

namespace Core.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Writes two frequency points (1000.5 and 2000) with WriteS2P. It returns the option line
        /// separately and every later line as parsed numbers. Each row is the frequency followed by
        /// four value pairs.
        /// </summary>
        static double[][] WriteS2P(Complex[][] s, TypeS2P type, out string option)
        {
            var ms = new MemoryStream();
            // Disposing the writer flushes it before the bytes are read; ToArray still works on
            // the closed MemoryStream.
            using (var w = new StreamWriter(ms)) Complex.WriteS2P(w, new[] { 1000.5, 2000 }, s, type);
            // Splitting on both '\r' and '\n' with empty entries removed handles either line
            // ending.
            string[] lines = Encoding.UTF8.GetString(ms.ToArray()).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            option = lines[0];
            // Invariant culture keeps '.' as the decimal separator, whatever the current culture
            // is.
            return lines.Skip(1).Select(l => l.Split(' ').Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }

        [Fact]
        public void ComplexAndTouchstoneOutput()
        {
            // Complex is used as a struct with public fields, so both fields must be assigned
            // before j is read.
            Complex j;
            j.Re = 0; j.Im = 2;
            Assert.Equal(2, j.Abs, 12);
            Assert.Equal(Math.PI / 2, j.Arg, 12);
            // The outer index is the S-parameter and the inner index is the frequency point, so
            // each row of output takes one column of this array.
            var s = new[] { new[] { j, j }, new[] { (Complex)1d, (Complex)1d }, new[] { (Complex)0d, (Complex)0d }, new[] { (Complex)(-0.5), (Complex)(-0.5) } };

            double[][] db = WriteS2P(s, TypeS2P.dB, out string option);
            Assert.Equal("# MHz S DB R 50", option);
            Assert.Equal(2, db.Length);
            // For the first frequency, j gives 20·log10(2) dB at 90°, 1 gives 0 dB at 0°, and 0 is
            // expected as -200 dB at 0° rather than minus infinity. The value -0.5 gives
            // 20·log10(0.5) dB at 180°.
            double[] expected = { 1000.5, 20 * Math.Log10(2), 90, 0, 0, -200, 0, 20 * Math.Log10(0.5), 180 };
            for (int i = 0; i < 9; i++) Assert.Equal(expected[i], db[0][i], 9);

            double[][] ri = WriteS2P(s, TypeS2P.RI, out option);
            Assert.Equal("# MHz S RI R 50", option);
            // In RI form, the second frequency row is the frequency followed by the plain real and
            // imaginary parts.
            Assert.Equal(new double[] { 2000, 0, 2, 1, 0, 0, 0, -0.5, 0 }, ri[1]);
        }

        [Fact]
        public void TestDataSerializeDeserializeRoundTrip()
        {
            // Writer and reader are built by this one function, so their sizes, sweep lists and
            // argument names match.
            CTestData NewData()
            {
                var d = new CTestData();
                d.Allocate(2, 3, 2, 0, 0, 0);
                d.listVar = new[] { new CVariableParam { id = VarParamID.F, Start = 100, Stop = 300, N = 3 }, new CVariableParam { id = VarParamID.P, Start = -10, Stop = 0, N = 2 } };
                d.NamesArg[0] = "F"; d.NamesArg[1] = "P";
                return d;
            }
            CTestData data = NewData();
            data.NamesMeasure[0] = "PLS #1"; data.NamesMeasure[1] = "PLS #2";
            for (int m = 0; m < 2; m++)
                for (int f = 0; f < 3; f++)
                    for (int p = 0; p < 2; p++)
                    {
                        Complex c;
                        // Each value encodes its indices; for example, m=1, f=2, p=1 gives Re
                        // 102.25 and Im -2. A value read into the wrong cell is therefore caught.
                        c.Re = m * 100 + f + p * 0.25; c.Im = -f;
                        data.SetValue(c, m, f, 0, 0, p, 0);
                    }
            var sb = new StringBuilder();
            using (XmlWriter wr = XmlWriter.Create(sb))
            {
                // Serialize is called inside an open element so that the document has a single
                // root.
                wr.WriteStartElement("Test");
                data.Serialize(wr);
                wr.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(sb.ToString());

            CTestData read = NewData();
            Assert.True(read.Deserialize(doc.DocumentElement));
            Assert.Equal(data.NamesMeasure, read.NamesMeasure);
            for (int m = 0; m < 2; m++)
                for (int f = 0; f < 3; f++)
                    for (int p = 0; p < 2; p++)
                    {
                        Assert.Equal(data.GetValue(m, f, 0, 0, p, 0).Re, read.GetValue(m, f, 0, 0, p, 0).Re);
                        Assert.Equal(data.GetValue(m, f, 0, 0, p, 0).Im, read.GetValue(m, f, 0, 0, p, 0).Im);
                    }
            // Removes the first Item of measure 1; the test expects Deserialize to report failure
            // on the incomplete data.
            XmlNode item = doc.DocumentElement.SelectSingleNode("data/Item[@nMeas='1']");
            item.ParentNode.RemoveChild(item);
            Assert.False(NewData().Deserialize(doc.DocumentElement));
        }

        [Fact]
        public void NumbersWithADecimalPointOrCommaReadTheSameInEitherLanguage()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<p><a>1.5</a><b>1,5</b></p>");
            // The culture is process-wide, so it is restored in finally for the other tests.
            var saved = Application.CurrentCulture;
            try
            {
                foreach (string locale in new[] { CommonLib.AppLocale.English, CommonLib.AppLocale.Russian })
                {
                    Application.CurrentCulture = new System.Globalization.CultureInfo(locale);
                    Assert.Equal(1.5, CommonLib.CXMLex.GetNodeDoubleValue(doc.SelectSingleNode("/p/a"), 0));
                    Assert.Equal(1.5, CommonLib.CXMLex.GetNodeDoubleValue(doc.SelectSingleNode("/p/b"), 0));
                    Assert.Equal(1.5m, CommonLib.CXMLex.GetNodeDecimalValue(doc.SelectSingleNode("/p/a"), 0));
                    double param = 0;
                    // An Enter key press ('\r') is expected to accept the text and write 1.5 into
                    // param.
                    Assert.True(CommonLib.TextLib.EditTextBox(ref param, new TextBox { Text = "1.5" }, new KeyPressEventArgs('\r')));
                    Assert.Equal(1.5, param);
                }
            }
            finally { Application.CurrentCulture = saved; }
        }

        [Fact]
        public void VariableParamSweepAndListModes()
        {
            var v = new CVariableParam { id = VarParamID.Ch, Start = 0, Stop = 100, N = 5 };
            // With 5 points from 0 to 100 the step is 25, so index 2 gives 50. Index 9 is expected
            // to give the stop value and index -1 the start value.
            Assert.Equal(new double[] { 0, 50, 100, 100, 0 }, new[] { v[0], v[2], v[4], v[9], v[-1] });

            v.IsList = true;
            v.Table = new[] { 3.0, 7.0, 11.0 };
            // In list mode, N, start and stop follow the table (3 entries, 3 to 11), and indices
            // outside 0..2 are expected to give the first or last entry.
            Assert.Equal(3, v.N);
            Assert.Equal(3, v.GetStart());
            Assert.Equal(11, v.GetStop());
            Assert.Equal(new double[] { 3, 7, 11 }, new[] { v[-2], v[1], v[5] });
        }

        [Fact]
        public void StatStorageStatistics()
        {
            var st = new CStatStorage();
            st.AddValue(1000.1);
            // NaN is expected to be skipped, so the sample size is 2.
            st.AddValue(double.NaN);
            st.AddValue(1000.3);
            SStatInfo info = st.GetStatInfo();
            Assert.Equal(2, info.sample_size);
            Assert.Equal(1000.1, info.minimum);
            Assert.Equal(1000.3, info.maximum);
            Assert.Equal(1000.2, info.average, 9);
            // The deviations are ±0.1, so the squares sum to 0.02; dividing by n-1 = 1 gives the
            // expected 0.02, and SKO is its square root.
            Assert.Equal(0.02, info.dispersion, 9);
            Assert.Equal(Math.Sqrt(0.02), info.SKO, 9);
            st.Reset();
            // After Reset there are no samples, and the average is expected to be NaN.
            Assert.True(double.IsNaN(st.GetStatInfo().average));
        }

        [Fact]
        public void ParsedLicenceIsStillRefused()
        {
            // A unique temp folder keeps parallel runs apart, and finally removes it.
            string dir = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));
            string store = Path.Combine(dir, "store");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "test.lk");
            File.WriteAllLines(file, new[] { "Company: Test", "Supplier: Test", "Device: - a1b2c3d4e5f6g7h8 " + Application.ProductName, "Options: PLD", "Key: 0123456789" });
            try
            {
                var manager = new ManagerLicense(store);
                License lic = new IOLicense(store).Parse(file);
                Assert.Equal("0123456789", lic.Key);
                Assert.Equal("a1b2c3d4e5f6g7h8", lic.ID);
                Assert.Equal(EType.avaible, lic.Type);

                // Although Parse accepts the file, SetLicense is expected to refuse it, record
                // nothing and leave the store folder without files.
                Assert.False(manager.SetLicense(file));
                Assert.Empty(manager.UsingLicenses);
                Assert.Empty(Directory.GetFiles(store));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void FramePLSReadsThePowerOfASimulatedGenerator()
        {
            var parent = new BaseTest();
            // Takes the first address that each device filter lists: generator types for one
            // frame, sensor types for the other.
            string gen = new FormPLDConnect("SPG;PLG", parent).DeviceList[0];
            string sensor = new FormPLDConnect("SPS;PLS", parent).DeviceList[0];
            using (var form = new Form())
            {
                var plg = new FramePLG(parent);
                var pls = new FramePLS(parent);
                form.Controls.Add(plg);
                form.Controls.Add(pls);
                // Showing the form gives the frames window handles before they are bound and
                // started.
                form.Show();
                plg.BindData(new CPLGParam { LastUsedAddress = gen, Frequency = 1500, Power = -7 });
                plg.SetPLGConnection(true);
                Assert.True(plg.Connected);
                plg.ReloadDeviceParameters();
                plg.RunTest();

                pls.BindData(new CPLSParam { LastUsedAddres = sensor, Freq = 1500 });
                pls.SetPLSConnection(true);
                Assert.True(pls.Connected);
                Assert.Equal(1500, pls.Data.Freq);
                pls.RunTest();
                try
                {
                    // First waits for a reading above -900, then expects it within 0.5 of the
                    // generator's -7.
                    Assert.InRange(WaitFor(pls, v => v > -900), -7.5, -6.5);
                    plg.checkBoxPower.Checked = false;
                    // With generator power switched off, the reading is expected to fall to about
                    // -70.
                    Assert.InRange(WaitFor(pls, v => v < -60), -71, -69);
                }
                finally
                {
                    // Stops the frame's measuring thread and waits up to 2 s for it, so it does
                    // not outlive the form.
                    pls.Running = false;
                    pls.pThread.Join(2000);
                }
            }
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms (about 5 s), pumping messages so that UI-thread updates
        /// of Value can run. It returns the last value even when the condition never holds, so the
        /// assertion shows it.
        /// </summary>
        static double WaitFor(FramePLS pls, Func<double, bool> done)
        {
            for (int i = 0; i < 100 && !done(pls.Value); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return pls.Value;
        }
    }
}
