namespace Multitest
{
    partial class FrameTests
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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBoxControlTests = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlTests)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxControlTests
            // 
            this.checkedListBoxControlTests.CheckOnClick = true;
            this.checkedListBoxControlTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControlTests.Location = new System.Drawing.Point(0, 0);
            this.checkedListBoxControlTests.Name = "checkedListBoxControlTests";
            this.checkedListBoxControlTests.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.checkedListBoxControlTests.Size = new System.Drawing.Size(391, 229);
            this.checkedListBoxControlTests.TabIndex = 8;
            // 
            // FrameTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBoxControlTests);
            this.Name = "FrameTests";
            this.Size = new System.Drawing.Size(391, 229);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlTests)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlTests;
    }
}
