namespace Multitest
{
    public partial class FormSetup
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetup));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlTheme = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupTheme = new DevExpress.XtraEditors.RadioGroup();
            this.groupControlLanguage = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupLanguage = new DevExpress.XtraEditors.RadioGroup();
            this.tabPaneSettings = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPageInterface = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.trackBarChartWidth = new DevExpress.XtraEditors.TrackBarControl();
            this.tabNavigationPageAddress = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.pFrameAddress = new Multitest.FrameAddress();
            this.tabNavigationPageTests = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.pFrameTests = new Multitest.FrameTests();
            this.tabNavigationPagePower = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.pFramePower = new Multitest.FramePower();
            this.tabPageLic = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelTxtID = new System.Windows.Forms.Label();
            this.labelDeclaration = new DevExpress.XtraEditors.LabelControl();
            this.LicenseText = new DevExpress.XtraEditors.LabelControl();
            this.buttonRemoveLicFile = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOpenLicFile = new DevExpress.XtraEditors.SimpleButton();
            this.GuidKey = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.openLic = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTheme)).BeginInit();
            this.groupControlTheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLanguage)).BeginInit();
            this.groupControlLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPaneSettings)).BeginInit();
            this.tabPaneSettings.SuspendLayout();
            this.tabNavigationPageInterface.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarChartWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarChartWidth.Properties)).BeginInit();
            this.tabNavigationPageAddress.SuspendLayout();
            this.tabNavigationPageTests.SuspendLayout();
            this.tabNavigationPagePower.SuspendLayout();
            this.tabPageLic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonCancel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // groupControlTheme
            // 
            this.groupControlTheme.Controls.Add(this.radioGroupTheme);
            resources.ApplyResources(this.groupControlTheme, "groupControlTheme");
            this.groupControlTheme.Name = "groupControlTheme";
            // 
            // radioGroupTheme
            // 
            resources.ApplyResources(this.radioGroupTheme, "radioGroupTheme");
            this.radioGroupTheme.Name = "radioGroupTheme";
            this.radioGroupTheme.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupTheme.Properties.Appearance.BackColor")));
            this.radioGroupTheme.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTheme.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTheme.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupTheme.Properties.Items"))), resources.GetString("radioGroupTheme.Properties.Items1"), ((bool)(resources.GetObject("radioGroupTheme.Properties.Items2"))), ((object)(resources.GetString("radioGroupTheme.Properties.Items3")))),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupTheme.Properties.Items4"))), resources.GetString("radioGroupTheme.Properties.Items5"), ((bool)(resources.GetObject("radioGroupTheme.Properties.Items6"))), ((object)(resources.GetString("radioGroupTheme.Properties.Items7"))))});
            this.radioGroupTheme.SelectedIndexChanged += new System.EventHandler(this.RadioGroupTheme_SelectedIndexChanged);
            // 
            // groupControlLanguage
            // 
            this.groupControlLanguage.Controls.Add(this.radioGroupLanguage);
            resources.ApplyResources(this.groupControlLanguage, "groupControlLanguage");
            this.groupControlLanguage.Name = "groupControlLanguage";
            // 
            // radioGroupLanguage
            // 
            resources.ApplyResources(this.radioGroupLanguage, "radioGroupLanguage");
            this.radioGroupLanguage.Name = "radioGroupLanguage";
            this.radioGroupLanguage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupLanguage.Properties.Appearance.BackColor")));
            this.radioGroupLanguage.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupLanguage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupLanguage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupLanguage.Properties.Items"))), resources.GetString("radioGroupLanguage.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupLanguage.Properties.Items2"))), resources.GetString("radioGroupLanguage.Properties.Items3"))});
            // 
            // tabPaneSettings
            // 
            resources.ApplyResources(this.tabPaneSettings, "tabPaneSettings");
            this.tabPaneSettings.Controls.Add(this.tabNavigationPageInterface);
            this.tabPaneSettings.Controls.Add(this.tabNavigationPageAddress);
            this.tabPaneSettings.Controls.Add(this.tabNavigationPageTests);
            this.tabPaneSettings.Controls.Add(this.tabNavigationPagePower);
            this.tabPaneSettings.Controls.Add(this.tabPageLic);
            this.tabPaneSettings.Name = "tabPaneSettings";
            this.tabPaneSettings.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPageInterface,
            this.tabNavigationPageAddress,
            this.tabNavigationPageTests,
            this.tabNavigationPagePower,
            this.tabPageLic});
            this.tabPaneSettings.RegularSize = new System.Drawing.Size(358, 232);
            this.tabPaneSettings.SelectedPage = this.tabNavigationPageInterface;
            // 
            // tabNavigationPageInterface
            // 
            this.tabNavigationPageInterface.BackgroundPadding = new System.Windows.Forms.Padding(15);
            resources.ApplyResources(this.tabNavigationPageInterface, "tabNavigationPageInterface");
            this.tabNavigationPageInterface.Controls.Add(this.groupControl1);
            this.tabNavigationPageInterface.Controls.Add(this.groupControlLanguage);
            this.tabNavigationPageInterface.Controls.Add(this.groupControlTheme);
            this.tabNavigationPageInterface.Name = "tabNavigationPageInterface";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.trackBarChartWidth);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // trackBarChartWidth
            // 
            resources.ApplyResources(this.trackBarChartWidth, "trackBarChartWidth");
            this.trackBarChartWidth.Name = "trackBarChartWidth";
            this.trackBarChartWidth.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarChartWidth.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarChartWidth.Properties.Maximum = 8;
            this.trackBarChartWidth.Properties.Minimum = 1;
            this.trackBarChartWidth.Properties.ShowLabels = true;
            this.trackBarChartWidth.Properties.ShowValueToolTip = true;
            this.trackBarChartWidth.Value = 1;
            // 
            // tabNavigationPageAddress
            // 
            resources.ApplyResources(this.tabNavigationPageAddress, "tabNavigationPageAddress");
            this.tabNavigationPageAddress.Controls.Add(this.pFrameAddress);
            this.tabNavigationPageAddress.Name = "tabNavigationPageAddress";
            this.tabNavigationPageAddress.PageVisible = false;
            // 
            // pFrameAddress
            // 
            resources.ApplyResources(this.pFrameAddress, "pFrameAddress");
            this.pFrameAddress.Name = "pFrameAddress";
            // 
            // tabNavigationPageTests
            // 
            resources.ApplyResources(this.tabNavigationPageTests, "tabNavigationPageTests");
            this.tabNavigationPageTests.Controls.Add(this.pFrameTests);
            this.tabNavigationPageTests.Name = "tabNavigationPageTests";
            // 
            // pFrameTests
            // 
            resources.ApplyResources(this.pFrameTests, "pFrameTests");
            this.pFrameTests.Name = "pFrameTests";
            // 
            // tabNavigationPagePower
            // 
            resources.ApplyResources(this.tabNavigationPagePower, "tabNavigationPagePower");
            this.tabNavigationPagePower.Controls.Add(this.pFramePower);
            this.tabNavigationPagePower.Name = "tabNavigationPagePower";
            this.tabNavigationPagePower.PageVisible = false;
            // 
            // pFramePower
            // 
            resources.ApplyResources(this.pFramePower, "pFramePower");
            this.pFramePower.Name = "pFramePower";
            // 
            // tabPageLic
            // 
            resources.ApplyResources(this.tabPageLic, "tabPageLic");
            this.tabPageLic.Controls.Add(this.labelTxtID);
            this.tabPageLic.Controls.Add(this.labelDeclaration);
            this.tabPageLic.Controls.Add(this.LicenseText);
            this.tabPageLic.Controls.Add(this.buttonRemoveLicFile);
            this.tabPageLic.Controls.Add(this.buttonOpenLicFile);
            this.tabPageLic.Controls.Add(this.GuidKey);
            this.tabPageLic.Name = "tabPageLic";
            // 
            // labelTxtID
            // 
            resources.ApplyResources(this.labelTxtID, "labelTxtID");
            this.labelTxtID.Name = "labelTxtID";
            // 
            // labelDeclaration
            // 
            this.labelDeclaration.AllowHtmlString = true;
            resources.ApplyResources(this.labelDeclaration, "labelDeclaration");
            this.labelDeclaration.Name = "labelDeclaration";
            this.labelDeclaration.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LabelDeclaration_HyperlinkClick);
            // 
            // LicenseText
            // 
            this.LicenseText.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("LicenseText.Appearance.Font")));
            this.LicenseText.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("LicenseText.Appearance.Image")));
            this.LicenseText.Appearance.Options.UseFont = true;
            this.LicenseText.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.LicenseText, "LicenseText");
            this.LicenseText.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightBottom;
            this.LicenseText.Name = "LicenseText";
            // 
            // buttonRemoveLicFile
            // 
            resources.ApplyResources(this.buttonRemoveLicFile, "buttonRemoveLicFile");
            this.buttonRemoveLicFile.Name = "buttonRemoveLicFile";
            this.buttonRemoveLicFile.Click += new System.EventHandler(this.ButtonRemoveLicFile_Click);
            // 
            // buttonOpenLicFile
            // 
            resources.ApplyResources(this.buttonOpenLicFile, "buttonOpenLicFile");
            this.buttonOpenLicFile.Name = "buttonOpenLicFile";
            this.buttonOpenLicFile.Click += new System.EventHandler(this.ButtonOpenLicFile_Click);
            // 
            // GuidKey
            // 
            this.GuidKey.AppearanceHovered.BackColor = ((System.Drawing.Color)(resources.GetObject("GuidKey.AppearanceHovered.BackColor")));
            this.GuidKey.AppearanceHovered.Options.UseBackColor = true;
            this.GuidKey.AppearancePressed.BackColor = ((System.Drawing.Color)(resources.GetObject("GuidKey.AppearancePressed.BackColor")));
            this.GuidKey.AppearancePressed.Options.UseBackColor = true;
            resources.ApplyResources(this.GuidKey, "GuidKey");
            this.GuidKey.Name = "GuidKey";
            this.GuidKey.Click += new System.EventHandler(this.GuidKey_Click);
            // 
            // separatorControl1
            // 
            resources.ApplyResources(this.separatorControl1, "separatorControl1");
            this.separatorControl1.AutoSizeMode = true;
            this.separatorControl1.Name = "separatorControl1";
            // 
            // openLic
            // 
            this.openLic.DefaultExt = "*.lc";
            resources.ApplyResources(this.openLic, "openLic");
            // 
            // FormSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.tabPaneSettings);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.Load += new System.EventHandler(this.FormSetup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormSetup_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTheme)).EndInit();
            this.groupControlTheme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLanguage)).EndInit();
            this.groupControlLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPaneSettings)).EndInit();
            this.tabPaneSettings.ResumeLayout(false);
            this.tabNavigationPageInterface.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarChartWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarChartWidth)).EndInit();
            this.tabNavigationPageAddress.ResumeLayout(false);
            this.tabNavigationPageTests.ResumeLayout(false);
            this.tabNavigationPagePower.ResumeLayout(false);
            this.tabPageLic.ResumeLayout(false);
            this.tabPageLic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.GroupControl groupControlTheme;
        private DevExpress.XtraEditors.RadioGroup radioGroupTheme;
        private DevExpress.XtraEditors.GroupControl groupControlLanguage;
        private DevExpress.XtraEditors.RadioGroup radioGroupLanguage;
        private DevExpress.XtraBars.Navigation.TabPane tabPaneSettings;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPageInterface;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPageAddress;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPageTests;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPagePower;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private FrameAddress pFrameAddress;
        private FrameTests pFrameTests;
        private FramePower pFramePower;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TrackBarControl trackBarChartWidth;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabPageLic;
        private DevExpress.XtraEditors.LabelControl GuidKey;
        private DevExpress.XtraEditors.SimpleButton buttonOpenLicFile;
        private System.Windows.Forms.OpenFileDialog openLic;
        private DevExpress.XtraEditors.SimpleButton buttonRemoveLicFile;
        private DevExpress.XtraEditors.LabelControl LicenseText;
        private DevExpress.XtraEditors.LabelControl labelDeclaration;
        private System.Windows.Forms.Label labelTxtID;
    }
}
