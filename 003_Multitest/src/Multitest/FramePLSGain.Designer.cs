namespace Multitest
{
    partial class FramePLSGain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramePLSGain));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoCalibrationRange = new DevExpress.XtraEditors.TextEdit();
            this.labelInfoRange = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxAverVal = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonDoNorm = new DevExpress.XtraEditors.SimpleButton();
            this.checkBoxCalibration = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelRangeText = new DevExpress.XtraEditors.LabelControl();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoCalibrationRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAverVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCalibration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelInfoCalibrationRange, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelInfoRange, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxSource, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxAverVal, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonDoNorm, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxCalibration, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelRangeText, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelInfoCalibrationRange
            // 
            resources.ApplyResources(this.labelInfoCalibrationRange, "labelInfoCalibrationRange");
            this.labelInfoCalibrationRange.Name = "labelInfoCalibrationRange";
            this.labelInfoCalibrationRange.Properties.ReadOnly = true;
            // 
            // labelInfoRange
            // 
            resources.ApplyResources(this.labelInfoRange, "labelInfoRange");
            this.labelInfoRange.Name = "labelInfoRange";
            this.labelInfoRange.Properties.ReadOnly = true;
            // 
            // comboBoxSource
            // 
            resources.ApplyResources(this.comboBoxSource, "comboBoxSource");
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSource.Properties.Buttons"))))});
            this.comboBoxSource.Properties.DropDownRows = 2;
            this.comboBoxSource.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxSource.Properties.Items"),
            resources.GetString("comboBoxSource.Properties.Items1")});
            this.comboBoxSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // comboBoxAverVal
            // 
            resources.ApplyResources(this.comboBoxAverVal, "comboBoxAverVal");
            this.comboBoxAverVal.Name = "comboBoxAverVal";
            this.comboBoxAverVal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxAverVal.Properties.Buttons"))))});
            this.comboBoxAverVal.Properties.DropDownRows = 9;
            this.comboBoxAverVal.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxAverVal.Properties.Items"),
            resources.GetString("comboBoxAverVal.Properties.Items1"),
            resources.GetString("comboBoxAverVal.Properties.Items2"),
            resources.GetString("comboBoxAverVal.Properties.Items3"),
            resources.GetString("comboBoxAverVal.Properties.Items4"),
            resources.GetString("comboBoxAverVal.Properties.Items5"),
            resources.GetString("comboBoxAverVal.Properties.Items6"),
            resources.GetString("comboBoxAverVal.Properties.Items7"),
            resources.GetString("comboBoxAverVal.Properties.Items8")});
            this.comboBoxAverVal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxAverVal.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // buttonDoNorm
            // 
            resources.ApplyResources(this.buttonDoNorm, "buttonDoNorm");
            this.buttonDoNorm.Name = "buttonDoNorm";
            this.buttonDoNorm.Click += new System.EventHandler(this.buttonDoNormClick);
            // 
            // checkBoxCalibration
            // 
            resources.ApplyResources(this.checkBoxCalibration, "checkBoxCalibration");
            this.checkBoxCalibration.Name = "checkBoxCalibration";
            this.checkBoxCalibration.Properties.OffText = resources.GetString("checkBoxCalibration.Properties.OffText");
            this.checkBoxCalibration.Properties.OnText = resources.GetString("checkBoxCalibration.Properties.OnText");
            this.checkBoxCalibration.Properties.ShowText = false;
            // 
            // labelRangeText
            // 
            resources.ApplyResources(this.labelRangeText, "labelRangeText");
            this.labelRangeText.Name = "labelRangeText";
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // FramePLSGain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FramePLSGain";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoCalibrationRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAverVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCalibration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraEditors.ToggleSwitch checkBoxCalibration;
        public DevExpress.XtraEditors.SimpleButton buttonDoNorm;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAverVal;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxSource;
        public DevExpress.XtraEditors.LabelControl labelRangeText;
        public DevExpress.XtraEditors.TextEdit labelInfoCalibrationRange;
        public DevExpress.XtraEditors.TextEdit labelInfoRange;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    }
}
