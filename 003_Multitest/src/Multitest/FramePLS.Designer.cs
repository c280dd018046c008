namespace Multitest
{
    partial class FramePLS
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинным является, если управляемый ресурс должен быть удален; иначе ложным.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramePLS));
            this.label1 = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.comboBoxAverVal = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditFreq = new JalteRen.SpinEditDE();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAverVal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            // 
            // comboBoxAverVal
            // 
            resources.ApplyResources(this.comboBoxAverVal, "comboBoxAverVal");
            this.comboBoxAverVal.Name = "comboBoxAverVal";
            this.comboBoxAverVal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxAverVal.Properties.Buttons"))))});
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
            this.comboBoxAverVal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxAverVal.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxAverVal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // spinEditFreq
            // 
            this.spinEditFreq.DecimalPlaces = 2;
            resources.ApplyResources(this.spinEditFreq, "spinEditFreq");
            this.spinEditFreq.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinEditFreq.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFreq.Name = "spinEditFreq";
            this.spinEditFreq.PowMiddle = 0;
            this.spinEditFreq.PowTop = 3;
            this.spinEditFreq.Step = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditFreq.Unit = "MHz";
            this.spinEditFreq.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFreq.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // FramePLS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinEditFreq);
            this.Controls.Add(this.comboBoxAverVal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelStart);
            this.Name = "FramePLS";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAverVal.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAverVal;
        private JalteRen.SpinEditDE spinEditFreq;
    }
}
