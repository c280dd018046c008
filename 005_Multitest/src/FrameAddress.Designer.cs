namespace Multitest
{
    partial class FrameAddress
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
            if( disposing && ( components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameAddress));
            this.labelR4M = new System.Windows.Forms.Label();
            this.labelBU = new System.Windows.Forms.Label();
            this.labelG7M = new System.Windows.Forms.Label();
            this.labelX5M = new System.Windows.Forms.Label();
            this.updateAddress = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxR4M = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxG7M = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxX5M = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBU = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxR4M.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxG7M.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxX5M.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBU.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelR4M
            // 
            resources.ApplyResources(this.labelR4M, "labelR4M");
            this.labelR4M.Name = "labelR4M";
            // 
            // labelBU
            // 
            resources.ApplyResources(this.labelBU, "labelBU");
            this.labelBU.Name = "labelBU";
            // 
            // labelG7M
            // 
            resources.ApplyResources(this.labelG7M, "labelG7M");
            this.labelG7M.Name = "labelG7M";
            // 
            // labelX5M
            // 
            resources.ApplyResources(this.labelX5M, "labelX5M");
            this.labelX5M.Name = "labelX5M";
            // 
            // updateAddress
            // 
            resources.ApplyResources(this.updateAddress, "updateAddress");
            this.updateAddress.Name = "updateAddress";
            this.updateAddress.Click += new System.EventHandler(this.updateAddress_Click);
            // 
            // comboBoxR4M
            // 
            resources.ApplyResources(this.comboBoxR4M, "comboBoxR4M");
            this.comboBoxR4M.Name = "comboBoxR4M";
            this.comboBoxR4M.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxR4M.Properties.Buttons"))))});
            this.comboBoxR4M.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxG7M
            // 
            resources.ApplyResources(this.comboBoxG7M, "comboBoxG7M");
            this.comboBoxG7M.Name = "comboBoxG7M";
            this.comboBoxG7M.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxG7M.Properties.Buttons"))))});
            this.comboBoxG7M.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxX5M
            // 
            resources.ApplyResources(this.comboBoxX5M, "comboBoxX5M");
            this.comboBoxX5M.Name = "comboBoxX5M";
            this.comboBoxX5M.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxX5M.Properties.Buttons"))))});
            this.comboBoxX5M.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxBU
            // 
            resources.ApplyResources(this.comboBoxBU, "comboBoxBU");
            this.comboBoxBU.Name = "comboBoxBU";
            this.comboBoxBU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxBU.Properties.Buttons"))))});
            this.comboBoxBU.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // FrameAddress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxBU);
            this.Controls.Add(this.comboBoxX5M);
            this.Controls.Add(this.comboBoxG7M);
            this.Controls.Add(this.comboBoxR4M);
            this.Controls.Add(this.updateAddress);
            this.Controls.Add(this.labelX5M);
            this.Controls.Add(this.labelG7M);
            this.Controls.Add(this.labelBU);
            this.Controls.Add(this.labelR4M);
            this.Name = "FrameAddress";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxR4M.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxG7M.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxX5M.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBU.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelR4M;
        private System.Windows.Forms.Label labelBU;
        private System.Windows.Forms.Label labelG7M;
        private System.Windows.Forms.Label labelX5M;
        private DevExpress.XtraEditors.SimpleButton updateAddress;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxR4M;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxG7M;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxX5M;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBU;
    }
}
