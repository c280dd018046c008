using System.Drawing;

namespace JalteRen {
    partial class SpinEditDE {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit
            // 
            this.spinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit.Location = new System.Drawing.Point(0, 0);
            this.spinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ShowKeyboard_ButtonClick);
            this.spinEdit.Properties.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEdit_Properties_Spin);
            this.spinEdit.Size = new System.Drawing.Size(100, 20);
            this.spinEdit.TabIndex = 0;
            this.spinEdit.ValueChanged += new System.EventHandler(this.spinEdit_ValueChanged);
            this.spinEdit.TextChanged += new System.EventHandler(this.spinEdit_TextChanged);
            // 
            // SpinEditDE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinEdit);
            this.DoubleBuffered = true;
            this.Name = "SpinEditDE";
            this.Size = new System.Drawing.Size(100, 20);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraEditors.SpinEdit spinEdit;
    }
}
