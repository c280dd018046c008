namespace Multitest
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::Multitest.SplashScreen1), true, true, true);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.toolRun = new DevExpress.XtraBars.BarCheckItem();
			this.toolRunOne = new DevExpress.XtraBars.BarCheckItem();
			this.toolStop = new DevExpress.XtraBars.BarButtonItem();
			this.toolResults = new DevExpress.XtraBars.BarButtonItem();
			this.toolOpen = new DevExpress.XtraBars.BarButtonItem();
			this.toolSave = new DevExpress.XtraBars.BarButtonItem();
			this.toolR4M = new DevExpress.XtraBars.BarCheckItem();
			this.toolBU = new DevExpress.XtraBars.BarCheckItem();
			this.toolG7M = new DevExpress.XtraBars.BarCheckItem();
			this.toolSK4M = new DevExpress.XtraBars.BarCheckItem();
			this.toolPS = new DevExpress.XtraBars.BarCheckItem();
			this.buttonBSVCHK = new DevExpress.XtraBars.BarButtonItem();
			this.toolSetup = new DevExpress.XtraBars.BarButtonItem();
			this.toolHelp = new DevExpress.XtraBars.BarButtonItem();
			this.toolAbout = new DevExpress.XtraBars.BarButtonItem();
			this.toolExit = new DevExpress.XtraBars.BarButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.toolStatus = new DevExpress.XtraBars.BarStaticItem();
			this.toolPSCount = new DevExpress.XtraBars.BarStaticItem();
			this.barItemListUSBDevices = new DevExpress.XtraBars.BarListItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockingMenuItem1 = new DevExpress.XtraBars.BarDockingMenuItem();
			this.skinBarSubItem1 = new DevExpress.XtraBars.SkinBarSubItem();
			this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
			this.SuspendLayout();
			// 
			// splashScreenManager1
			// 
			splashScreenManager1.ClosingDelay = 400;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "mpr";
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "mpr";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1,
			this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.toolRun,
			this.toolRunOne,
			this.toolOpen,
			this.toolSave,
			this.toolSetup,
			this.toolResults,
			this.toolAbout,
			this.toolExit,
			this.toolStatus,
			this.toolPSCount,
			this.toolR4M,
			this.toolBU,
			this.toolG7M,
			this.toolSK4M,
			this.toolPS,
			this.buttonBSVCHK,
			this.barCheckItem1,
			this.barButtonItem1,
			this.toolStop,
			this.barDockingMenuItem1,
			this.barItemListUSBDevices,
			this.skinBarSubItem1,
			this.toolHelp});
			this.barManager1.MaxItemId = 38;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolRun, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolRunOne, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolStop),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolResults, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.Caption | DevExpress.XtraBars.BarLinkUserDefines.PaintStyle))), this.toolOpen, "Open profile", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolSave, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolR4M, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolBU),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolG7M),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolSK4M),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolPS),
			new DevExpress.XtraBars.LinkPersistInfo(this.buttonBSVCHK),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolSetup, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolHelp),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolAbout, "", false, false, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolExit, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawBorder = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// toolRun
			// 
			resources.ApplyResources(this.toolRun, "toolRun");
			this.toolRun.Id = 0;
			this.toolRun.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolRun.ImageOptions.Image")));
			this.toolRun.Name = "toolRun";
			this.toolRun.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolRun_CheckedChanged);
			this.toolRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolRun_ItemClick);
			// 
			// toolRunOne
			// 
			resources.ApplyResources(this.toolRunOne, "toolRunOne");
			this.toolRunOne.Id = 1;
			this.toolRunOne.ImageOptions.Image = global::Multitest.Properties.Resources.play_32x32;
			this.toolRunOne.Name = "toolRunOne";
			this.toolRunOne.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolRunOne_CheckedChanged);
			this.toolRunOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolRunOne_ItemClick);
			// 
			// toolStop
			// 
			resources.ApplyResources(this.toolStop, "toolStop");
			this.toolStop.Id = 32;
			this.toolStop.ImageOptions.Image = global::Multitest.Properties.Resources.stop_32x321;
			this.toolStop.Name = "toolStop";
			this.toolStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolStop_ItemClick);
			// 
			// toolResults
			// 
			resources.ApplyResources(this.toolResults, "toolResults");
			this.toolResults.Id = 10;
			this.toolResults.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolResults.ImageOptions.Image")));
			this.toolResults.Name = "toolResults";
			this.toolResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolResults_ItemClick);
			// 
			// toolOpen
			// 
			resources.ApplyResources(this.toolOpen, "toolOpen");
			this.toolOpen.Id = 2;
			this.toolOpen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.ImageOptions.Image")));
			this.toolOpen.Name = "toolOpen";
			this.toolOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolOpen_ItemClick);
			// 
			// toolSave
			// 
			resources.ApplyResources(this.toolSave, "toolSave");
			this.toolSave.Id = 3;
			this.toolSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.ImageOptions.Image")));
			this.toolSave.Name = "toolSave";
			this.toolSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolSave_ItemClick);
			// 
			// toolR4M
			// 
			resources.ApplyResources(this.toolR4M, "toolR4M");
			this.toolR4M.Id = 15;
			this.toolR4M.ImageOptions.Image = global::Multitest.Properties.Resources.R4M;
			this.toolR4M.Name = "toolR4M";
			this.toolR4M.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolR4M_ItemClick);
			// 
			// toolBU
			// 
			resources.ApplyResources(this.toolBU, "toolBU");
			this.toolBU.Id = 16;
			this.toolBU.Name = "toolBU";
			this.toolBU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolBU_ItemClick);
			// 
			// toolG7M
			// 
			resources.ApplyResources(this.toolG7M, "toolG7M");
			this.toolG7M.Id = 17;
			this.toolG7M.Name = "toolG7M";
			this.toolG7M.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolG7M_ItemClick);
			// 
			// toolSK4M
			// 
			resources.ApplyResources(this.toolSK4M, "toolSK4M");
			this.toolSK4M.Id = 18;
			this.toolSK4M.Name = "toolSK4M";
			this.toolSK4M.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolSK4M_ItemClick);
			// 
			// toolPS
			// 
			resources.ApplyResources(this.toolPS, "toolPS");
			this.toolPS.Id = 19;
			this.toolPS.Name = "toolPS";
			this.toolPS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolPS_ItemClick);
			// 
			// buttonBSVCHK
			// 
			resources.ApplyResources(this.buttonBSVCHK, "buttonBSVCHK");
			this.buttonBSVCHK.Id = 25;
			this.buttonBSVCHK.Name = "buttonBSVCHK";
			this.buttonBSVCHK.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.buttonBSVCHK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonBSVCHK_ItemClick);
			// 
			// toolSetup
			// 
			resources.ApplyResources(this.toolSetup, "toolSetup");
			this.toolSetup.Id = 9;
			this.toolSetup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolSetup.ImageOptions.Image")));
			this.toolSetup.Name = "toolSetup";
			this.toolSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolSetup_ItemClick);
			// 
			// toolHelp
			// 
			resources.ApplyResources(this.toolHelp, "toolHelp");
			this.toolHelp.Id = 37;
			this.toolHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolHelp.ImageOptions.Image")));
			this.toolHelp.Name = "toolHelp";
			this.toolHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolHelp_ItemClick);
			// 
			// toolAbout
			// 
			resources.ApplyResources(this.toolAbout, "toolAbout");
			this.toolAbout.Id = 11;
			this.toolAbout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolAbout.ImageOptions.Image")));
			this.toolAbout.Name = "toolAbout";
			this.toolAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolAbout_ItemClick);
			// 
			// toolExit
			// 
			resources.ApplyResources(this.toolExit, "toolExit");
			this.toolExit.Id = 12;
			this.toolExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.ImageOptions.Image")));
			this.toolExit.Name = "toolExit";
			this.toolExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolExit_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.toolStatus),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolPSCount),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemListUSBDevices, true)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DisableClose = true;
			this.bar3.OptionsBar.DisableCustomization = true;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar3, "bar3");
			// 
			// toolStatus
			// 
			resources.ApplyResources(this.toolStatus, "toolStatus");
			this.toolStatus.Id = 13;
			this.toolStatus.Name = "toolStatus";
			// 
			// toolPSCount
			// 
			resources.ApplyResources(this.toolPSCount, "toolPSCount");
			this.toolPSCount.Id = 14;
			this.toolPSCount.Name = "toolPSCount";
			this.toolPSCount.Width = 95;
			// 
			// barItemListUSBDevices
			// 
			resources.ApplyResources(this.barItemListUSBDevices, "barItemListUSBDevices");
			this.barItemListUSBDevices.Id = 34;
			this.barItemListUSBDevices.Name = "barItemListUSBDevices";
			this.barItemListUSBDevices.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.BarItemListUSBDevices_ListItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = this.barManager1;
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = this.barManager1;
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = this.barManager1;
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = this.barManager1;
			// 
			// barCheckItem1
			// 
			resources.ApplyResources(this.barCheckItem1, "barCheckItem1");
			this.barCheckItem1.Id = 27;
			this.barCheckItem1.Name = "barCheckItem1";
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Id = 28;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barDockingMenuItem1
			// 
			resources.ApplyResources(this.barDockingMenuItem1, "barDockingMenuItem1");
			this.barDockingMenuItem1.Id = 33;
			this.barDockingMenuItem1.ImageOptions.Image = global::Multitest.Properties.Resources.help_contents;
			this.barDockingMenuItem1.Name = "barDockingMenuItem1";
			this.barDockingMenuItem1.ShowChecks = false;
			// 
			// skinBarSubItem1
			// 
			resources.ApplyResources(this.skinBarSubItem1, "skinBarSubItem1");
			this.skinBarSubItem1.Id = 36;
			this.skinBarSubItem1.Name = "skinBarSubItem1";
			// 
			// tabPane1
			// 
			resources.ApplyResources(this.tabPane1, "tabPane1");
			this.tabPane1.Name = "tabPane1";
			this.tabPane1.PageProperties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndText;
			this.tabPane1.RegularSize = new System.Drawing.Size(1089, 642);
			this.tabPane1.SelectedPage = null;
			this.tabPane1.SelectedPageChanged += new DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler(this.TabPane1_SelectedPageChanged);
			this.tabPane1.SelectedPageChanging += new DevExpress.XtraBars.Navigation.SelectedPageChangingEventHandler(this.TabPane1_SelectedPageChanging);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Id = 2;
			this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// alertControl1
			// 
			this.alertControl1.AutoFormDelay = 2000;
			this.alertControl1.AutoHeight = true;
			this.alertControl1.FormLocation = DevExpress.XtraBars.Alerter.AlertFormLocation.BottomLeft;
			this.alertControl1.ShowPinButton = false;
			this.alertControl1.ShowToolTips = false;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabPane1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarCheckItem toolRun;
		private DevExpress.XtraBars.BarCheckItem toolRunOne;
		private DevExpress.XtraBars.BarButtonItem toolOpen;
		private DevExpress.XtraBars.BarButtonItem toolSave;
		private DevExpress.XtraBars.BarButtonItem toolSetup;
		private DevExpress.XtraBars.BarButtonItem toolResults;
		private DevExpress.XtraBars.BarButtonItem toolAbout;
		private DevExpress.XtraBars.BarButtonItem toolExit;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarStaticItem toolStatus;
		private DevExpress.XtraBars.BarStaticItem toolPSCount;
		private DevExpress.XtraBars.BarCheckItem toolR4M;
		private DevExpress.XtraBars.BarCheckItem toolBU;
		private DevExpress.XtraBars.BarCheckItem toolG7M;
		private DevExpress.XtraBars.BarCheckItem toolSK4M;
		private DevExpress.XtraBars.BarCheckItem toolPS;
		private DevExpress.XtraBars.Navigation.TabPane tabPane1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem buttonBSVCHK;
		private DevExpress.XtraBars.BarCheckItem barCheckItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem toolStop;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarDockingMenuItem barDockingMenuItem1;
		private DevExpress.XtraBars.BarListItem barItemListUSBDevices;
		private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
		private DevExpress.XtraBars.SkinBarSubItem skinBarSubItem1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraBars.BarButtonItem toolHelp;
	}
}
