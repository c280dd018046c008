/*
 * Implements the settings dialog, which edits device addresses, power-supply voltages and
 * currents, chart line width, interface language, colour theme and licence state. The constructor
 * loads the licence manager, refreshes the licence page, reads the test configuration and sets the
 * language selection from the registry. The caller fills the controls with Update and reads them
 * back with Apply, so Update should run before the dialog is shown and Apply after it closes with
 * OK. Theme changes take effect globally at once, while a language change is only written to the
 * registry when OK is pressed.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using CommonLib;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Navigation;
using DevExpress.Utils;

namespace Multitest
{
    public partial class FormSetup : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the localized tab captions, licence texts and message-box strings from the
        /// project's resources.
        /// </summary>
        private readonly System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager(typeof(Multitest.Properties.Resources));      
        private ManagerLicense licenses;

        /// <summary>
        /// Language as it stood when the dialog opened; ButtonOK_Click compares it with the current
        /// choice to decide whether to write the registry.
        /// </summary>
        private bool bLangEN;
        private int nSeriesWidth;
        private bool activated;
        /// <summary>
        /// Chart line width held between Update and Apply; it starts at 2, and the track bar it
        /// feeds is limited to 1 through 8.
        /// </summary>
        public int SeriesWidth
        { 
            get
            {
                return nSeriesWidth;
            }
            set 
            {
                nSeriesWidth = value;
            }
        }
        /// <summary>
        /// Mirrors the activation flag; UpdateLicUI recomputes it, so a value set here lasts only
        /// until the next refresh.
        /// </summary>
        public bool Licensed
        {
            get
            {
                return activated;
            }
            set 
            {
                activated = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls, and
        /// licenses must exist before UpdateLicUI walks its licence list.
        /// </summary>
        public FormSetup()
        {
            InitializeComponent();
            activated = false;
            nSeriesWidth = 2;
            // The licence folder lives under the all-users application data directory, not the
            // per-user profile.
            licenses = new ManagerLicense(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorlabex\\Multitest");
            UpdateLicUI();

            tabNavigationPageAddress.Caption = LocRM.GetString("strAddr");
            tabNavigationPageTests.Caption = LocRM.GetString("strTestList");
            tabNavigationPagePower.Caption = LocRM.GetString("strPwr");
            pFrameTests.TestsConfigRead();
            SetRadioButtonLocaleValue();

            // Shows this machine's identifier on the licence page; clicking it copies the text to
            // the clipboard.
            GuidKey.Text = Encription.GetComputerID();
        }

        /// <summary>
        /// Maps the stored locale to a radio index: a missing key or missing value gives 0, a value
        /// equal to AppLocale.Russian gives 0, and any other value, for example AppLocale.English,
        /// gives 1.
        /// </summary>
        private void SetRadioButtonLocaleValue()
        {
            //Установка значения радиокнопок
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
            if (key == null)
            {
                radioGroupLanguage.SelectedIndex = 0;
            }
            else
            {
                string loc = AppLocale.Russian;
                if (key.GetValue("Locale") != null)
                {
                    loc = key.GetValue("Locale").ToString();
                }
                radioGroupLanguage.SelectedIndex = (loc == AppLocale.Russian) ? 0 : 1;
            }
            key?.Close();
            // Snapshot taken here is the baseline for detecting a language change at OK.
            bLangEN = radioGroupLanguage.SelectedIndex == 1;
        }

        public void LoadTests(Collection<ITestInterface> tests)
        {
            pFrameTests.LoadTests(tests);
        }

        public void UpdateTests(Collection<ITestInterface> tests)
        {
            pFrameTests.UpdateTests(tests);
        }

        /// <summary>
        /// A null settings object leaves the controls untouched. Each supply channel p is looked up
        /// by name with a one-based suffix, so p = 0 reads numericUpDownU1 and numericUpDownI1. A
        /// missing or differently typed control makes the cast yield null, the assignment throws,
        /// and the error is shown for that channel while the loop goes on.
        /// </summary>
        public void Update(MainForm.MainSettings settings)
        {
            if (settings == null) return;

            pFrameAddress.comboBoxR4M.Text = settings.Address_R4M;
            pFrameAddress.comboBoxBU.Text = settings.Address_BU;
            pFrameAddress.comboBoxG7M.Text = settings.Address_G7M;
            pFrameAddress.comboBoxX5M.Text = settings.Address_X5M;

            pFramePower.textPS.Text = settings.Address_PS;
            trackBarChartWidth.Value = SeriesWidth;

            for (int p = 0; p < settings.PS_count; p++)
            {
                try
                {
                    JalteRen.SpinEditDE nudU = pFramePower.Controls["numericUpDownU" + (p + 1).ToString()] as JalteRen.SpinEditDE;
                    JalteRen.SpinEditDE nudI = pFramePower.Controls["numericUpDownI" + (p + 1).ToString()] as JalteRen.SpinEditDE;
                    nudU.Value = settings.PS_Voltage[p];
                    nudI.Value = settings.PS_Current[p];
                }
                catch (Exception e)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, e.Message);
                }
            }
        }

        /// <summary>
        /// Reverse of Update: copies addresses, width and per-channel values from the controls into
        /// settings, with the same null guard and the same per-channel error handling.
        /// </summary>
        public void Apply(ref MainForm.MainSettings settings)
        {
            if (settings == null) return;

            settings.Address_R4M = pFrameAddress.comboBoxR4M.Text;
            settings.Address_BU = pFrameAddress.comboBoxBU.Text;
            settings.Address_G7M = pFrameAddress.comboBoxG7M.Text;
            settings.Address_X5M = pFrameAddress.comboBoxX5M.Text;

            settings.Address_PS = pFramePower.textPS.Text;
            SeriesWidth = trackBarChartWidth.Value;

            for (int p = 0; p < settings.PS_count; p++)
            {
                try
                {
                    JalteRen.SpinEditDE nudU = pFramePower.Controls["numericUpDownU" + (p + 1).ToString()] as JalteRen.SpinEditDE;
                    JalteRen.SpinEditDE nudI = pFramePower.Controls["numericUpDownI" + (p + 1).ToString()] as JalteRen.SpinEditDE;
                    settings.PS_Voltage[p] = nudU.Value;
                    settings.PS_Current[p] = nudI.Value;
                }
                catch (Exception e)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, e.Message);
                }
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler. The test
        /// configuration is saved every time, but the locale is written, creating the key if
        /// absent, only when the selection differs from the value loaded at open, followed by a
        /// warning text.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            pFrameTests.TestsConfigSave();
            
            //сообщение о смене языка
            bool curLoc = radioGroupLanguage.SelectedIndex == 1;
            if (bLangEN != curLoc)
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
                if (key == null) key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Dorlabex\\Multitest");

                if (radioGroupLanguage.SelectedIndex == 1)  key.SetValue("Locale", CommonLib.AppLocale.English);                
                else key.SetValue("Locale", CommonLib.AppLocale.Russian);

                key.Close();

                DevExpress.XtraEditors.XtraMessageBox.Show(LocRM.GetString("strLng"), LocRM.GetString("strLngCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Switches the application-wide default skin immediately; index 0 is light, 1 dark, and
        /// pressing Cancel does not undo it.
        /// </summary>
        private void RadioGroupTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((sender as RadioGroup).SelectedIndex)
            {
                case 0: DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(Themes.Light); break;
                case 1: DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(Themes.Dark); break;
                default: break;
            }
        }

        private void FormSetup_Load(object sender, EventArgs e)
        {
            // Any skin other than the light one maps to index 1; setting the index fires
            // RadioGroupTheme_SelectedIndexChanged and reapplies that skin.
            radioGroupTheme.SelectedIndex = (LookAndFeel.ActiveLookAndFeel.SkinName == Themes.Light) ? 0 : 1;
        }

        private void FormSetup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help file at topic id 7 when the user presses F1 on this dialog.
            Help.ShowHelp(this, "Help\\Multitest.chm", HelpNavigator.TopicId, "7");
        }

        /// <summary>
        /// After loading the chosen file the page is refreshed, and the thank-you message appears
        /// only if the refresh found a usable licence.
        /// </summary>
        private void ButtonOpenLicFile_Click(object sender, EventArgs e)
        {
            if (openLic.ShowDialog() == DialogResult.OK)
            {
                licenses.SetLicense(openLic.FileName);
                UpdateLicUI();

                if (activated)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(Owner, LocRM.GetString("strThx"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void GuidKey_Click(object sender, EventArgs e)
        {
            // With a null sender the clipboard receives a null text entry.
            var lbl = sender as LabelControl;
            var newTDato = new DataObject();
            newTDato.SetData(lbl?.Text);
            Clipboard.SetDataObject(newTDato);
        }

        /// <summary>
        /// Rebuilds the licence page from the manager's current list: when activated, only the
        /// remove button stays visible; otherwise the open button, ID caption and machine key are
        /// shown.
        /// </summary>
        private void UpdateLicUI()
        {
            string sLic = LocRM.GetString("strLicUnreg");
            string sDecl = LocRM.GetString("strDecl");
            activated = false;
            // The first avaible or trial licence marks the program as activated and supplies the
            // declaration text; other licence types leave the unregistered texts in place.
            foreach (License lic in licenses.UsingLicenses)
            {
                if ((lic.Type == EType.avaible) || (lic.Type == EType.trial))
                {
                    activated = true;
                    sLic = LocRM.GetString("strLicReg");
                    sDecl = License.LicenseToString(lic);
                    break;
                }
            }
            labelDeclaration.Text = sDecl;
            LicenseText.Text = sLic;
            LicenseText.Appearance.Options.UseImage = activated;
            buttonOpenLicFile.Visible = !activated;
            labelTxtID.Visible = !activated;
            GuidKey.Visible = !activated;
            buttonRemoveLicFile.Visible = activated;
        }

        /// <summary>
        /// Lets the licence manager record a use and refreshes the page only when it reports a
        /// change.
        /// </summary>
        public void UseSoftware()
        {
            if (licenses.UseSoftware()) UpdateLicUI();
        }        

        private void ButtonRemoveLicFile_Click(object sender, EventArgs e)
        {
            // The second button, Cancel, is the default, so pressing Enter keeps the licences.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(Owner, LocRM.GetString("strLicDelConfirmation"),
               Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                return;

            if (licenses.UsingLicenses != null || licenses.UsingLicenses.Count > 0)
            {
                // Removes from the end toward the start so that deleting an entry does not shift
                // the indexes still to be visited.
                for (int i = licenses.UsingLicenses.Count - 1; i >= 0; i--)
                {
                    License license = licenses.UsingLicenses[i];
                    licenses.RemoveLicense(ref license);
                }
            }

            UpdateLicUI();
        }

        private void LabelDeclaration_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Opens the default mail client with a prepared address through a mailto link.
            Process.Start(@"mailto:licensing@vendor.example");
        }

    }

    /// <summary>
    /// Skin names compared against ActiveLookAndFeel.SkinName and passed to SetSkinStyle; the
    /// fields are static but not read-only.
    /// </summary>
    public struct Themes
    {
        public static string Light = "Office 2016 Colorful";
        public static string Dark = "Office 2016 Dark";
    }

}
