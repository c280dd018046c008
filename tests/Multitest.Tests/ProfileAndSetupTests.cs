/*
 * Exercises saving, opening and deleting profiles, the last-session restore, the setup dialog's
 * persistence, and the refusal of a malformed profile. Ui.Start without resume deletes last.mpr,
 * config.xml and the three registry values, so only Start(resume: true) shows what a previous
 * session left. The state of sensor switch 1 marks which profile state is loaded.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace Multitest.Tests
{
    public class ProfileAndSetupTests
    {
        /// <summary>
        /// Find searches the whole frame; indexing [0] throws if no control has that name.
        /// </summary>
        static ToggleSwitch Sensor1(MainForm main) => (ToggleSwitch)main.GetTest(0).GetFrame().Controls.Find("connectPLS1", true)[0];

        /// <summary>
        /// First throws if the form has no control with that name, so a renamed control fails the
        /// test here.
        /// </summary>
        static Control Named(Control form, string name) => Ui.All(form).First(c => c.Name == name);

        [Fact]
        public void ProfilesAreSavedOpenedAndDeletedAndTheLastSessionComesBack()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                // Sensor 1 is connected before saving, so later opens can be checked by that
                // switch being on.
                PldRunTests.Connect(main.GetTest(0).GetFrame(), "connectPLS1");
                string proposed = null;
                Ui.On<FormSaveProfiles>(f => { proposed = Named(f, "comboBoxName").Text; ((SimpleButton)Named(f, "buttonSave")).PerformClick(); });
                Ui.Item(main, "Сохранить профиль").PerformClick();
                Assert.Equal("Профиль 1", proposed);
                Assert.True(File.Exists(Path.Combine(Ui.Profiles, "Профиль 1.mpr")));

                string saveAs = Path.Combine(Ui.Root, "copy.mpr"), savedAs = null;
                Ui.On<FormSaveProfiles>(f =>
                {
                    // These handlers are registered from inside the save form's handler, because
                    // the file dialog and the message only appear after buttonSaveAs is clicked.
                    // Ui runs each handler through BeginInvoke, outside the timer tick, so the
                    // timer can still answer these dialogs.
                    Ui.OnFile(saveAs);
                    Ui.OnMessage(DialogResult.OK, t => savedAs = t);
                    ((SimpleButton)Named(f, "buttonSaveAs")).PerformClick();
                    // Closing the save form ends its modal loop, so the toolbar click returns.
                    f.Close();
                });
                Ui.Item(main, "Сохранить профиль").PerformClick();
                Assert.Equal("Профиль сохранен.", savedAs);
                Assert.True(File.Exists(saveAs));

                // The switch is turned off so that opening the profile must turn it back on.
                Sensor1(main).IsOn = false;
                Ui.On<FormProfiles>(f =>
                {
                    var list = (ListBoxControl)Named(f, "listBoxProfiles");
                    // Entries carry bold markup, and the first entry must be the profile saved
                    // above.
                    Assert.Contains("<b>Профиль 1</b>", (string)list.Items[0]);
                    list.SelectedIndex = 0;
                    Ui.OnMessage(DialogResult.Yes);
                    ((SimpleButton)Named(f, "buttonOpen")).PerformClick();
                });
                Ui.Item(main, "Open profile").PerformClick();
                Assert.True(Sensor1(main).IsOn);

                Ui.On<FormProfiles>(f =>
                {
                    ((ListBoxControl)Named(f, "listBoxProfiles")).SelectedIndex = 0;
                    Ui.OnMessage(DialogResult.Yes);
                    ((SimpleButton)Named(f, "buttonDelete")).PerformClick();
                    f.Close();
                });
                Ui.Item(main, "Open profile").PerformClick();
                Assert.False(File.Exists(Path.Combine(Ui.Profiles, "Профиль 1.mpr")));

                // Closing the window writes last.mpr; Start with resume keeps it, so the sensor
                // comes back on.
                main.Close();
                Assert.True(File.Exists(Path.Combine(Ui.Profiles, "last.mpr")));
                main = Ui.Start(resume: true);
                Assert.True(Sensor1(main).IsOn);
                main.Close();
            });
        }

        [Fact]
        public void SavingUnderTheDefaultCaptionWritesTheDefaultProfile()
        {
            // default.mpr is created empty beforehand. The finally block removes both files even
            // if an assertion fails.
            string file = Path.Combine(Ui.Profiles, "default.mpr"), caption = Path.Combine(Ui.Profiles, "Профиль по умолчанию.mpr");
            Directory.CreateDirectory(Ui.Profiles);
            File.WriteAllText(file, "");
            try
            {
                Ui.Run(() =>
                {
                    MainForm main = Ui.Start();
                    Ui.On<FormSaveProfiles>(f =>
                    {
                        Named(f, "comboBoxName").Text = "Профиль по умолчанию";
                        Ui.OnMessage(DialogResult.Yes);
                        ((SimpleButton)Named(f, "buttonSave")).PerformClick();
                    });
                    Ui.Item(main, "Сохранить профиль").PerformClick();
                    // Saving under this caption must not create a file named after the caption.
                    Assert.False(File.Exists(caption));
                    // The file was empty before, so a successful open shows that the save wrote
                    // the profile into default.mpr.
                    Assert.True(main.OpenProfile(file));
                    main.Close();
                });
            }
            finally { File.Delete(file); File.Delete(caption); }
        }

        [Fact]
        public void SetupKeepsThemeLanguageLineThicknessAndTestListAndRefusesALicenceFile()
        {
            string licence = Path.Combine(Ui.Root, "multitest.lc");
            // A made-up licence file; after loading it the LicenseText still reads as
            // unregistered.
            File.WriteAllText(licence, "Company: Test\nDevice: Multitest 0123456789ABCDEF\nOptions: all\nKey: 00\n");
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                string id = null, declined = null, language = null;
                Ui.On<FormSetup>(f =>
                {
                    ((RadioGroup)Named(f, "radioGroupTheme")).SelectedIndex = 1;
                    ((RadioGroup)Named(f, "radioGroupLanguage")).SelectedIndex = 1;
                    ((TrackBarControl)Named(f, "trackBarChartWidth")).Value = 5;
                    ((CheckedListBoxControl)Named(f, "checkedListBoxControlTests")).Items[0].CheckState = CheckState.Unchecked;
                    // The id is read before the licence file is tried.
                    id = Named(f, "GuidKey").Text;
                    Ui.OnFile(licence);
                    ((SimpleButton)Named(f, "buttonOpenLicFile")).PerformClick();
                    declined = Named(f, "LicenseText").Text;
                    Ui.OnMessage(DialogResult.OK, t => language = t);
                    ((SimpleButton)Named(f, "buttonOK")).PerformClick();
                });
                Ui.Item(main, "Настройки").PerformClick();
                Assert.Equal(16, id.Length);
                Assert.Equal("Данная копия Программы является незарегистрированной", declined);
                Assert.Equal("Подготовка измерений", language);
                // Theme index 1 corresponds to the dark skin; language index 1 gives en-US and the
                // track bar value of 5 gives LineThickness 5.
                Assert.Equal(Themes.Dark, UserLookAndFeel.Default.SkinName);
                // Unchecking the only listed test leaves no tests, and config.xml stores it as
                // disabled.
                Assert.Equal(0, main.TestCount);
                Assert.Contains("Enabled=\"false\"", File.ReadAllText(Ui.Config));
                // The registry values are checked only after the program exits through the Exit
                // item.
                Ui.Item(main, "Выход").PerformClick();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest"))
                {
                    Assert.Equal(Themes.Dark, key.GetValue("Theme"));
                    Assert.Equal(5, key.GetValue("LineThickness"));
                    Assert.Equal("en-US", key.GetValue("Locale"));
                }
                // Resuming keeps config.xml, so the disabled test stays absent.
                main = Ui.Start(resume: true);
                Assert.Equal(0, main.TestCount);
                main.Close();
            });
        }
    
        [Fact]
        public void AProfileWithoutMainSettingsIsRefused()
        {
            Ui.Run(() =>
            {
                MainForm main = Ui.Start();
                string broken = Path.Combine(Ui.Root, "broken.mpr"), text = null;
                // The file has no MainSettings element, so OpenProfile returns false and reports
                // an error.
                File.WriteAllText(broken, "<Tests><Profile/></Tests>");
                Ui.OnMessage(DialogResult.OK, t => text = t);
                Assert.False(main.OpenProfile(broken));
                Assert.StartsWith("Файл профиля содержит ошибки", text);
                main.Close();
            });
        }
}
}
