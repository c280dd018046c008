namespace SqlBackupV2
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabDatabases = new System.Windows.Forms.TabPage();
            this.tabTask = new System.Windows.Forms.TabPage();
            this.tabScheduler = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.btnDBListConnect = new DevExpress.XtraEditors.SimpleButton();
            this.chkDatabaseList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.lblCountBackupCaption = new DevExpress.XtraEditors.LabelControl();
            this.lblCountBackup = new DevExpress.XtraEditors.LabelControl();
            this.prgDurum = new System.Windows.Forms.ProgressBar();
            this.lblTaskName = new DevExpress.XtraEditors.LabelControl();
            this.txtTaskName = new DevExpress.XtraEditors.TextEdit();
            this.lblTaskDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtTaskDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblTaskDatabase = new DevExpress.XtraEditors.LabelControl();
            this.cmbTaskDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkKlasor = new DevExpress.XtraEditors.CheckEdit();
            this.btnSelectBackupFile = new DevExpress.XtraEditors.ButtonEdit();
            this.btnAddBackupFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveBackupFile = new DevExpress.XtraEditors.SimpleButton();
            this.lstBackupFilesList = new DevExpress.XtraEditors.ListBoxControl();
            this.lblBackupFileSize = new DevExpress.XtraEditors.LabelControl();
            this.txtBackupFileSize = new DevExpress.XtraEditors.TextEdit();
            this.rdBackupPeriyot = new DevExpress.XtraEditors.RadioGroup();
            this.backupPanelGunluk = new DevExpress.XtraEditors.GroupControl();
            this.dateGunlukBaslangic = new DevExpress.XtraEditors.DateEdit();
            this.timeGunlukBaslangıc = new DevExpress.XtraEditors.TimeEdit();
            this.lblGunlukPeriyot = new DevExpress.XtraEditors.LabelControl();
            this.spGunlukPeriyot = new DevExpress.XtraEditors.SpinEdit();
            this.lblGunlukSonuc = new DevExpress.XtraEditors.LabelControl();
            this.backupPanelHaftalik = new DevExpress.XtraEditors.GroupControl();
            this.dateHaftalikBaslangic = new DevExpress.XtraEditors.DateEdit();
            this.timeHaftalikBaslangic = new DevExpress.XtraEditors.TimeEdit();
            this.lstHaftalikPeriyot = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lblHaftalikSonuc = new DevExpress.XtraEditors.LabelControl();
            this.btnYedekAyarKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.gcTasks = new DevExpress.XtraGrid.GridControl();
            this.gvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskDB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskRunDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskLastRunDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblLogLocation = new DevExpress.XtraEditors.LabelControl();
            this.txtLogLocation = new DevExpress.XtraEditors.ButtonEdit();
            this.lblBackupLocation = new DevExpress.XtraEditors.LabelControl();
            this.txtBackupLocation = new DevExpress.XtraEditors.TextEdit();
            this.lblBackupLocationUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtBackupLocationUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblBackupLocationPass = new DevExpress.XtraEditors.LabelControl();
            this.txtBackupLocationPass = new DevExpress.XtraEditors.TextEdit();
            this.btnSendTestFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnSendTestMail = new DevExpress.XtraEditors.SimpleButton();
            this.timerController = new System.Windows.Forms.Timer(this.components);
            this.bwBackuper = new System.ComponentModel.BackgroundWorker();
            this.bwOpener = new System.ComponentModel.BackgroundWorker();
            this.bwLicense = new System.ComponentModel.BackgroundWorker();
            DevExpress.XtraCharts.Series seriesAlanKullanimi = new DevExpress.XtraCharts.Series("AlanKullanimi", DevExpress.XtraCharts.ViewType.Line);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectBackupFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGunlukPeriyot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogLocation.Properties)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabDatabases.SuspendLayout();
            this.tabTask.SuspendLayout();
            this.tabScheduler.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.backupPanelGunluk.SuspendLayout();
            this.backupPanelHaftalik.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabDatabases);
            this.tabMain.Controls.Add(this.tabTask);
            this.tabMain.Controls.Add(this.tabScheduler);
            this.tabMain.Controls.Add(this.tabSettings);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Name = "tabMain";
            // 
            // tabDatabases
            // 
            this.tabDatabases.Controls.Add(this.btnDBListConnect);
            this.tabDatabases.Controls.Add(this.chkDatabaseList);
            this.tabDatabases.Controls.Add(this.chartControl1);
            this.tabDatabases.Controls.Add(this.lblCountBackupCaption);
            this.tabDatabases.Controls.Add(this.lblCountBackup);
            this.tabDatabases.Controls.Add(this.prgDurum);
            this.tabDatabases.Name = "tabDatabases";
            this.tabDatabases.Text = "Veritabanları";
            // 
            // btnDBListConnect
            // 
            this.btnDBListConnect.Image = global::SqlBackupV2.Properties.Resources.network_disconnect_31;
            this.btnDBListConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDBListConnect.Location = new System.Drawing.Point(12, 12);
            this.btnDBListConnect.Name = "btnDBListConnect";
            this.btnDBListConnect.Size = new System.Drawing.Size(260, 30);
            this.btnDBListConnect.Text = "SQL Server Bağlan / Bağlantıyı Kes";
            this.btnDBListConnect.Click += new System.EventHandler(this.btnDBListConnect_Click);
            // 
            // chkDatabaseList
            // 
            this.chkDatabaseList.Location = new System.Drawing.Point(12, 50);
            this.chkDatabaseList.Name = "chkDatabaseList";
            this.chkDatabaseList.Size = new System.Drawing.Size(260, 420);
            // 
            // chartControl1
            // 
            seriesAlanKullanimi.LegendText = "FTP Alan Kullanımı (MB): Boş / Dolu";
            seriesAlanKullanimi.Points.Add(new DevExpress.XtraCharts.SeriesPoint(0, new double[] { 0 }));
            seriesAlanKullanimi.Points.Add(new DevExpress.XtraCharts.SeriesPoint(1, new double[] { 0 }));
            this.chartControl1.Location = new System.Drawing.Point(290, 12);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] { seriesAlanKullanimi };
            this.chartControl1.Size = new System.Drawing.Size(560, 380);
            // 
            // lblCountBackupCaption
            // 
            this.lblCountBackupCaption.Location = new System.Drawing.Point(290, 404);
            this.lblCountBackupCaption.Name = "lblCountBackupCaption";
            this.lblCountBackupCaption.Text = "FTP'deki Yedek Sayısı:";
            // 
            // lblCountBackup
            // 
            this.lblCountBackup.Location = new System.Drawing.Point(420, 404);
            this.lblCountBackup.Name = "lblCountBackup";
            this.lblCountBackup.Text = "000";
            // 
            // prgDurum
            // 
            this.prgDurum.Location = new System.Drawing.Point(290, 440);
            this.prgDurum.Name = "prgDurum";
            this.prgDurum.Size = new System.Drawing.Size(560, 20);
            // 
            // tabTask
            // 
            this.tabTask.Controls.Add(this.lblTaskName);
            this.tabTask.Controls.Add(this.txtTaskName);
            this.tabTask.Controls.Add(this.lblTaskDescription);
            this.tabTask.Controls.Add(this.txtTaskDescription);
            this.tabTask.Controls.Add(this.lblTaskDatabase);
            this.tabTask.Controls.Add(this.cmbTaskDatabase);
            this.tabTask.Controls.Add(this.chkKlasor);
            this.tabTask.Controls.Add(this.btnSelectBackupFile);
            this.tabTask.Controls.Add(this.btnAddBackupFile);
            this.tabTask.Controls.Add(this.btnRemoveBackupFile);
            this.tabTask.Controls.Add(this.lstBackupFilesList);
            this.tabTask.Controls.Add(this.lblBackupFileSize);
            this.tabTask.Controls.Add(this.txtBackupFileSize);
            this.tabTask.Controls.Add(this.rdBackupPeriyot);
            this.tabTask.Controls.Add(this.backupPanelGunluk);
            this.tabTask.Controls.Add(this.backupPanelHaftalik);
            this.tabTask.Controls.Add(this.btnYedekAyarKaydet);
            this.tabTask.Name = "tabTask";
            this.tabTask.Text = "Yedekleme Görevi";
            // 
            // lblTaskName
            // 
            this.lblTaskName.Location = new System.Drawing.Point(12, 15);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Text = "Görev Adı:";
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new System.Drawing.Point(110, 12);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(300, 20);
            // 
            // lblTaskDescription
            // 
            this.lblTaskDescription.Location = new System.Drawing.Point(12, 41);
            this.lblTaskDescription.Name = "lblTaskDescription";
            this.lblTaskDescription.Text = "Açıklama:";
            // 
            // txtTaskDescription
            // 
            this.txtTaskDescription.Location = new System.Drawing.Point(110, 38);
            this.txtTaskDescription.Name = "txtTaskDescription";
            this.txtTaskDescription.Size = new System.Drawing.Size(300, 20);
            // 
            // lblTaskDatabase
            // 
            this.lblTaskDatabase.Location = new System.Drawing.Point(12, 67);
            this.lblTaskDatabase.Name = "lblTaskDatabase";
            this.lblTaskDatabase.Text = "Veritabanı:";
            // 
            // cmbTaskDatabase
            // 
            this.cmbTaskDatabase.Location = new System.Drawing.Point(110, 64);
            this.cmbTaskDatabase.Name = "cmbTaskDatabase";
            this.cmbTaskDatabase.Size = new System.Drawing.Size(300, 20);
            // 
            // chkKlasor
            // 
            this.chkKlasor.Location = new System.Drawing.Point(12, 96);
            this.chkKlasor.Name = "chkKlasor";
            this.chkKlasor.Properties.Caption = "Klasör";
            this.chkKlasor.Size = new System.Drawing.Size(90, 20);
            // 
            // btnSelectBackupFile
            // 
            this.btnSelectBackupFile.Location = new System.Drawing.Point(110, 96);
            this.btnSelectBackupFile.Name = "btnSelectBackupFile";
            this.btnSelectBackupFile.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis));
            this.btnSelectBackupFile.Size = new System.Drawing.Size(300, 20);
            this.btnSelectBackupFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnSelectBackupFile_ButtonClick);
            // 
            // btnAddBackupFile
            // 
            this.btnAddBackupFile.Location = new System.Drawing.Point(420, 94);
            this.btnAddBackupFile.Name = "btnAddBackupFile";
            this.btnAddBackupFile.Size = new System.Drawing.Size(70, 24);
            this.btnAddBackupFile.Text = "Ekle";
            this.btnAddBackupFile.Click += new System.EventHandler(this.btnAddBackupFile_Click);
            // 
            // btnRemoveBackupFile
            // 
            this.btnRemoveBackupFile.Location = new System.Drawing.Point(420, 124);
            this.btnRemoveBackupFile.Name = "btnRemoveBackupFile";
            this.btnRemoveBackupFile.Size = new System.Drawing.Size(70, 24);
            this.btnRemoveBackupFile.Text = "Çıkar";
            this.btnRemoveBackupFile.Click += new System.EventHandler(this.btnRemoveBackupFile_Click);
            // 
            // lstBackupFilesList
            // 
            this.lstBackupFilesList.Location = new System.Drawing.Point(110, 124);
            this.lstBackupFilesList.Name = "lstBackupFilesList";
            this.lstBackupFilesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBackupFilesList.Size = new System.Drawing.Size(300, 150);
            // 
            // lblBackupFileSize
            // 
            this.lblBackupFileSize.Location = new System.Drawing.Point(12, 285);
            this.lblBackupFileSize.Name = "lblBackupFileSize";
            this.lblBackupFileSize.Text = "Toplam (MB):";
            // 
            // txtBackupFileSize
            // 
            this.txtBackupFileSize.Location = new System.Drawing.Point(110, 282);
            this.txtBackupFileSize.Name = "txtBackupFileSize";
            this.txtBackupFileSize.Properties.ReadOnly = true;
            this.txtBackupFileSize.Size = new System.Drawing.Size(100, 20);
            this.txtBackupFileSize.Text = "0";
            // 
            // rdBackupPeriyot
            // 
            this.rdBackupPeriyot.Location = new System.Drawing.Point(520, 12);
            this.rdBackupPeriyot.Name = "rdBackupPeriyot";
            this.rdBackupPeriyot.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Günlük"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Haftalık")});
            this.rdBackupPeriyot.Size = new System.Drawing.Size(200, 50);
            this.rdBackupPeriyot.SelectedIndex = 0;
            this.rdBackupPeriyot.SelectedIndexChanged += new System.EventHandler(this.rdBackupPeriyot_SelectedIndexChanged);
            // 
            // backupPanelGunluk
            // 
            this.backupPanelGunluk.Controls.Add(this.dateGunlukBaslangic);
            this.backupPanelGunluk.Controls.Add(this.timeGunlukBaslangıc);
            this.backupPanelGunluk.Controls.Add(this.lblGunlukPeriyot);
            this.backupPanelGunluk.Controls.Add(this.spGunlukPeriyot);
            this.backupPanelGunluk.Controls.Add(this.lblGunlukSonuc);
            this.backupPanelGunluk.Location = new System.Drawing.Point(520, 70);
            this.backupPanelGunluk.Name = "backupPanelGunluk";
            this.backupPanelGunluk.Size = new System.Drawing.Size(440, 130);
            this.backupPanelGunluk.Text = "Günlük (başlangıç günü, saati, kaç günde bir)";
            // 
            // dateGunlukBaslangic
            // 
            this.dateGunlukBaslangic.Location = new System.Drawing.Point(10, 30);
            this.dateGunlukBaslangic.Name = "dateGunlukBaslangic";
            this.dateGunlukBaslangic.Size = new System.Drawing.Size(130, 20);
            this.dateGunlukBaslangic.EditValueChanged += new System.EventHandler(this.spGunlukPeriyot_EditValueChanged);
            // 
            // timeGunlukBaslangıc
            // 
            this.timeGunlukBaslangıc.Location = new System.Drawing.Point(150, 30);
            this.timeGunlukBaslangıc.Name = "timeGunlukBaslangıc";
            this.timeGunlukBaslangıc.Size = new System.Drawing.Size(100, 20);
            this.timeGunlukBaslangıc.EditValueChanged += new System.EventHandler(this.spGunlukPeriyot_EditValueChanged);
            // 
            // lblGunlukPeriyot
            // 
            this.lblGunlukPeriyot.Location = new System.Drawing.Point(260, 33);
            this.lblGunlukPeriyot.Name = "lblGunlukPeriyot";
            this.lblGunlukPeriyot.Text = "Gün:";
            // 
            // spGunlukPeriyot
            // 
            this.spGunlukPeriyot.Location = new System.Drawing.Point(300, 30);
            this.spGunlukPeriyot.Name = "spGunlukPeriyot";
            this.spGunlukPeriyot.Properties.MaxValue = new decimal(new int[] { 365, 0, 0, 0 });
            this.spGunlukPeriyot.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spGunlukPeriyot.Size = new System.Drawing.Size(80, 20);
            this.spGunlukPeriyot.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spGunlukPeriyot.EditValueChanged += new System.EventHandler(this.spGunlukPeriyot_EditValueChanged);
            // 
            // lblGunlukSonuc
            // 
            this.lblGunlukSonuc.AutoSize = false;
            this.lblGunlukSonuc.Location = new System.Drawing.Point(10, 60);
            this.lblGunlukSonuc.Name = "lblGunlukSonuc";
            this.lblGunlukSonuc.Size = new System.Drawing.Size(420, 60);
            this.lblGunlukSonuc.Text = "Sonuç:";
            // 
            // backupPanelHaftalik
            // 
            this.backupPanelHaftalik.Controls.Add(this.dateHaftalikBaslangic);
            this.backupPanelHaftalik.Controls.Add(this.timeHaftalikBaslangic);
            this.backupPanelHaftalik.Controls.Add(this.lstHaftalikPeriyot);
            this.backupPanelHaftalik.Controls.Add(this.lblHaftalikSonuc);
            this.backupPanelHaftalik.Enabled = false;
            this.backupPanelHaftalik.Location = new System.Drawing.Point(520, 210);
            this.backupPanelHaftalik.Name = "backupPanelHaftalik";
            this.backupPanelHaftalik.Size = new System.Drawing.Size(440, 200);
            this.backupPanelHaftalik.Text = "Haftalık (başlangıç günü, saati, günler)";
            // 
            // dateHaftalikBaslangic
            // 
            this.dateHaftalikBaslangic.Location = new System.Drawing.Point(10, 30);
            this.dateHaftalikBaslangic.Name = "dateHaftalikBaslangic";
            this.dateHaftalikBaslangic.Size = new System.Drawing.Size(130, 20);
            // 
            // timeHaftalikBaslangic
            // 
            this.timeHaftalikBaslangic.Location = new System.Drawing.Point(150, 30);
            this.timeHaftalikBaslangic.Name = "timeHaftalikBaslangic";
            this.timeHaftalikBaslangic.Size = new System.Drawing.Size(100, 20);
            // 
            // lstHaftalikPeriyot
            // 
            this.lstHaftalikPeriyot.CheckOnClick = true;
            this.lstHaftalikPeriyot.Items.Add(null, "Pazartesi", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Salı", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Çarşamba", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Perşembe", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Cuma", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Cumartesi", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Items.Add(null, "Pazar", System.Windows.Forms.CheckState.Unchecked, true);
            this.lstHaftalikPeriyot.Location = new System.Drawing.Point(260, 30);
            this.lstHaftalikPeriyot.Name = "lstHaftalikPeriyot";
            this.lstHaftalikPeriyot.Size = new System.Drawing.Size(170, 110);
            this.lstHaftalikPeriyot.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lstHaftalikPeriyot_ItemCheck);
            // 
            // lblHaftalikSonuc
            // 
            this.lblHaftalikSonuc.AutoSize = false;
            this.lblHaftalikSonuc.Location = new System.Drawing.Point(10, 145);
            this.lblHaftalikSonuc.Name = "lblHaftalikSonuc";
            this.lblHaftalikSonuc.Size = new System.Drawing.Size(420, 50);
            this.lblHaftalikSonuc.Text = "Sonuç:";
            // 
            // btnYedekAyarKaydet
            // 
            this.btnYedekAyarKaydet.Location = new System.Drawing.Point(520, 420);
            this.btnYedekAyarKaydet.Name = "btnYedekAyarKaydet";
            this.btnYedekAyarKaydet.Size = new System.Drawing.Size(150, 30);
            this.btnYedekAyarKaydet.Text = "Görevi Kaydet";
            this.btnYedekAyarKaydet.Click += new System.EventHandler(this.btnYedekAyarKaydet_Click);
            // 
            // tabScheduler
            // 
            this.tabScheduler.Controls.Add(this.schedulerControl1);
            this.tabScheduler.Controls.Add(this.gcTasks);
            this.tabScheduler.Name = "tabScheduler";
            this.tabScheduler.Text = "Zamanlayıcı";
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Storage = this.schedulerStorage1;
            // 
            // gcTasks
            // 
            this.gcTasks.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gcTasks.MainView = this.gvTasks;
            this.gcTasks.Name = "gcTasks";
            this.gcTasks.Size = new System.Drawing.Size(980, 180);
            this.gcTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTasks});
            // 
            // gvTasks
            // 
            this.gvTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaskName,
            this.colTaskDB,
            this.colTaskRunDate,
            this.colTaskLastRunDate});
            this.gvTasks.GridControl = this.gcTasks;
            this.gvTasks.Name = "gvTasks";
            this.gvTasks.OptionsBehavior.Editable = false;
            // 
            // colTaskName
            // 
            this.colTaskName.Caption = "Görev";
            this.colTaskName.FieldName = "taskName";
            this.colTaskName.Name = "colTaskName";
            this.colTaskName.Visible = true;
            this.colTaskName.VisibleIndex = 0;
            // 
            // colTaskDB
            // 
            this.colTaskDB.Caption = "Veritabanı";
            this.colTaskDB.FieldName = "taskDB";
            this.colTaskDB.Name = "colTaskDB";
            this.colTaskDB.Visible = true;
            this.colTaskDB.VisibleIndex = 1;
            // 
            // colTaskRunDate
            // 
            this.colTaskRunDate.Caption = "Çalışma Zamanı";
            this.colTaskRunDate.FieldName = "taskRunDate";
            this.colTaskRunDate.Name = "colTaskRunDate";
            this.colTaskRunDate.Visible = true;
            this.colTaskRunDate.VisibleIndex = 2;
            // 
            // colTaskLastRunDate
            // 
            this.colTaskLastRunDate.Caption = "Son Çalışma";
            this.colTaskLastRunDate.FieldName = "taskLastRunDate";
            this.colTaskLastRunDate.Name = "colTaskLastRunDate";
            this.colTaskLastRunDate.Visible = true;
            this.colTaskLastRunDate.VisibleIndex = 3;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.lblLogLocation);
            this.tabSettings.Controls.Add(this.txtLogLocation);
            this.tabSettings.Controls.Add(this.lblBackupLocation);
            this.tabSettings.Controls.Add(this.txtBackupLocation);
            this.tabSettings.Controls.Add(this.lblBackupLocationUserName);
            this.tabSettings.Controls.Add(this.txtBackupLocationUserName);
            this.tabSettings.Controls.Add(this.lblBackupLocationPass);
            this.tabSettings.Controls.Add(this.txtBackupLocationPass);
            this.tabSettings.Controls.Add(this.btnSendTestFile);
            this.tabSettings.Controls.Add(this.btnSendTestMail);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Text = "Ayarlar";
            // 
            // lblLogLocation
            // 
            this.lblLogLocation.Location = new System.Drawing.Point(12, 15);
            this.lblLogLocation.Name = "lblLogLocation";
            this.lblLogLocation.Text = "Log Konumu:";
            // 
            // txtLogLocation
            // 
            this.txtLogLocation.Location = new System.Drawing.Point(150, 12);
            this.txtLogLocation.Name = "txtLogLocation";
            this.txtLogLocation.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis));
            this.txtLogLocation.Size = new System.Drawing.Size(350, 20);
            this.txtLogLocation.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtLogLocation_ButtonClick);
            // 
            // lblBackupLocation
            // 
            this.lblBackupLocation.Location = new System.Drawing.Point(12, 55);
            this.lblBackupLocation.Name = "lblBackupLocation";
            this.lblBackupLocation.Text = "FTP Adresi:";
            // 
            // txtBackupLocation
            // 
            this.txtBackupLocation.Location = new System.Drawing.Point(150, 52);
            this.txtBackupLocation.Name = "txtBackupLocation";
            this.txtBackupLocation.Size = new System.Drawing.Size(350, 20);
            // 
            // lblBackupLocationUserName
            // 
            this.lblBackupLocationUserName.Location = new System.Drawing.Point(12, 81);
            this.lblBackupLocationUserName.Name = "lblBackupLocationUserName";
            this.lblBackupLocationUserName.Text = "FTP Kullanıcı Adı:";
            // 
            // txtBackupLocationUserName
            // 
            this.txtBackupLocationUserName.Location = new System.Drawing.Point(150, 78);
            this.txtBackupLocationUserName.Name = "txtBackupLocationUserName";
            this.txtBackupLocationUserName.Size = new System.Drawing.Size(200, 20);
            // 
            // lblBackupLocationPass
            // 
            this.lblBackupLocationPass.Location = new System.Drawing.Point(12, 107);
            this.lblBackupLocationPass.Name = "lblBackupLocationPass";
            this.lblBackupLocationPass.Text = "FTP Şifre:";
            // 
            // txtBackupLocationPass
            // 
            this.txtBackupLocationPass.Location = new System.Drawing.Point(150, 104);
            this.txtBackupLocationPass.Name = "txtBackupLocationPass";
            this.txtBackupLocationPass.PasswordChar = '*';
            this.txtBackupLocationPass.Size = new System.Drawing.Size(200, 20);
            // 
            // btnSendTestFile
            // 
            this.btnSendTestFile.Location = new System.Drawing.Point(150, 134);
            this.btnSendTestFile.Name = "btnSendTestFile";
            this.btnSendTestFile.Size = new System.Drawing.Size(200, 28);
            this.btnSendTestFile.Text = "Test Dosyası Gönder";
            this.btnSendTestFile.Click += new System.EventHandler(this.btnSendTestFile_Click);
            // 
            // btnSendTestMail
            // 
            this.btnSendTestMail.Location = new System.Drawing.Point(150, 180);
            this.btnSendTestMail.Name = "btnSendTestMail";
            this.btnSendTestMail.Size = new System.Drawing.Size(200, 28);
            this.btnSendTestMail.Text = "Test Maili Gönder";
            this.btnSendTestMail.Click += new System.EventHandler(this.btnSendTestMail_Click);
            // 
            // timerController
            // 
            this.timerController.Interval = 1000;
            this.timerController.Tick += new System.EventHandler(this.timerController_Tick);
            // 
            // bwBackuper
            // 
            this.bwBackuper.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.bwBackuper.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // bwOpener
            // 
            this.bwOpener.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOpener_DoWork);
            // 
            // bwLicense
            // 
            this.bwLicense.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLicense_DoWork);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 520);
            this.Controls.Add(this.tabMain);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQLBackupV2";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectBackupFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGunlukPeriyot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogLocation.Properties)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabDatabases.ResumeLayout(false);
            this.tabTask.ResumeLayout(false);
            this.tabScheduler.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.backupPanelGunluk.ResumeLayout(false);
            this.backupPanelHaftalik.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabDatabases;
        private System.Windows.Forms.TabPage tabTask;
        private System.Windows.Forms.TabPage tabScheduler;
        private System.Windows.Forms.TabPage tabSettings;
        private DevExpress.XtraEditors.SimpleButton btnDBListConnect;
        private DevExpress.XtraEditors.CheckedListBoxControl chkDatabaseList;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraEditors.LabelControl lblCountBackupCaption;
        private DevExpress.XtraEditors.LabelControl lblCountBackup;
        private System.Windows.Forms.ProgressBar prgDurum;
        private DevExpress.XtraEditors.LabelControl lblTaskName;
        private DevExpress.XtraEditors.TextEdit txtTaskName;
        private DevExpress.XtraEditors.LabelControl lblTaskDescription;
        private DevExpress.XtraEditors.TextEdit txtTaskDescription;
        private DevExpress.XtraEditors.LabelControl lblTaskDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTaskDatabase;
        private DevExpress.XtraEditors.CheckEdit chkKlasor;
        private DevExpress.XtraEditors.ButtonEdit btnSelectBackupFile;
        private DevExpress.XtraEditors.SimpleButton btnAddBackupFile;
        private DevExpress.XtraEditors.SimpleButton btnRemoveBackupFile;
        private DevExpress.XtraEditors.ListBoxControl lstBackupFilesList;
        private DevExpress.XtraEditors.LabelControl lblBackupFileSize;
        private DevExpress.XtraEditors.TextEdit txtBackupFileSize;
        private DevExpress.XtraEditors.RadioGroup rdBackupPeriyot;
        private DevExpress.XtraEditors.GroupControl backupPanelGunluk;
        private DevExpress.XtraEditors.DateEdit dateGunlukBaslangic;
        private DevExpress.XtraEditors.TimeEdit timeGunlukBaslangıc;
        private DevExpress.XtraEditors.LabelControl lblGunlukPeriyot;
        private DevExpress.XtraEditors.SpinEdit spGunlukPeriyot;
        private DevExpress.XtraEditors.LabelControl lblGunlukSonuc;
        private DevExpress.XtraEditors.GroupControl backupPanelHaftalik;
        private DevExpress.XtraEditors.DateEdit dateHaftalikBaslangic;
        private DevExpress.XtraEditors.TimeEdit timeHaftalikBaslangic;
        private DevExpress.XtraEditors.CheckedListBoxControl lstHaftalikPeriyot;
        private DevExpress.XtraEditors.LabelControl lblHaftalikSonuc;
        private DevExpress.XtraEditors.SimpleButton btnYedekAyarKaydet;
        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private DevExpress.XtraGrid.GridControl gcTasks;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTasks;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskDB;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskRunDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskLastRunDate;
        private DevExpress.XtraEditors.LabelControl lblLogLocation;
        private DevExpress.XtraEditors.ButtonEdit txtLogLocation;
        private DevExpress.XtraEditors.LabelControl lblBackupLocation;
        private DevExpress.XtraEditors.TextEdit txtBackupLocation;
        private DevExpress.XtraEditors.LabelControl lblBackupLocationUserName;
        private DevExpress.XtraEditors.TextEdit txtBackupLocationUserName;
        private DevExpress.XtraEditors.LabelControl lblBackupLocationPass;
        private DevExpress.XtraEditors.TextEdit txtBackupLocationPass;
        private DevExpress.XtraEditors.SimpleButton btnSendTestFile;
        private DevExpress.XtraEditors.SimpleButton btnSendTestMail;
        private System.Windows.Forms.Timer timerController;
        private System.ComponentModel.BackgroundWorker bwBackuper;
        private System.ComponentModel.BackgroundWorker bwOpener;
        private System.ComponentModel.BackgroundWorker bwLicense;
    }
}
