namespace Multitest
{
    partial class FramePower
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
            this.textPS = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownU1 = new JalteRen.SpinEditDE();
            this.numericUpDownU2 = new JalteRen.SpinEditDE();
            this.numericUpDownU3 = new JalteRen.SpinEditDE();
            this.numericUpDownU4 = new JalteRen.SpinEditDE();
            this.numericUpDownI4 = new JalteRen.SpinEditDE();
            this.numericUpDownI3 = new JalteRen.SpinEditDE();
            this.numericUpDownI2 = new JalteRen.SpinEditDE();
            this.numericUpDownI1 = new JalteRen.SpinEditDE();
            this.SuspendLayout();
            // 
            // textPS
            // 
            this.textPS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPS.Location = new System.Drawing.Point(120, 8);
            this.textPS.Name = "textPS";
            this.textPS.Size = new System.Drawing.Size(221, 20);
            this.textPS.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Адрес источника:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Напряжение:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Ограничение тока:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Источник 1:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Источник 2:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Источник 3:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Источник 4:";
            // 
            // numericUpDownU1
            // 
            this.numericUpDownU1.DecimalPlaces = 1;
            this.numericUpDownU1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownU1.Location = new System.Drawing.Point(120, 62);
            this.numericUpDownU1.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownU1.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownU1.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownU1.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownU1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownU1.Name = "numericUpDownU1";
            this.numericUpDownU1.PowBottom = -1;
            this.numericUpDownU1.PowMiddle = 0;
            this.numericUpDownU1.PowTop = -1;
            this.numericUpDownU1.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownU1.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownU1.TabIndex = 18;
            this.numericUpDownU1.Unit = "В";
            this.numericUpDownU1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDownU2
            // 
            this.numericUpDownU2.DecimalPlaces = 1;
            this.numericUpDownU2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownU2.Location = new System.Drawing.Point(120, 88);
            this.numericUpDownU2.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownU2.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownU2.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownU2.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownU2.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownU2.Name = "numericUpDownU2";
            this.numericUpDownU2.PowBottom = -1;
            this.numericUpDownU2.PowMiddle = 0;
            this.numericUpDownU2.PowTop = -1;
            this.numericUpDownU2.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownU2.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownU2.TabIndex = 19;
            this.numericUpDownU2.Unit = "В";
            this.numericUpDownU2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDownU3
            // 
            this.numericUpDownU3.DecimalPlaces = 1;
            this.numericUpDownU3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownU3.Location = new System.Drawing.Point(120, 114);
            this.numericUpDownU3.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownU3.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownU3.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownU3.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownU3.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownU3.Name = "numericUpDownU3";
            this.numericUpDownU3.PowBottom = -1;
            this.numericUpDownU3.PowMiddle = 0;
            this.numericUpDownU3.PowTop = -1;
            this.numericUpDownU3.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownU3.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownU3.TabIndex = 20;
            this.numericUpDownU3.Unit = "В";
            this.numericUpDownU3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDownU4
            // 
            this.numericUpDownU4.DecimalPlaces = 1;
            this.numericUpDownU4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownU4.Location = new System.Drawing.Point(120, 140);
            this.numericUpDownU4.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownU4.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownU4.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownU4.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownU4.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownU4.Name = "numericUpDownU4";
            this.numericUpDownU4.PowBottom = -1;
            this.numericUpDownU4.PowMiddle = 0;
            this.numericUpDownU4.PowTop = -1;
            this.numericUpDownU4.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownU4.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownU4.TabIndex = 21;
            this.numericUpDownU4.Unit = "В";
            this.numericUpDownU4.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDownI4
            // 
            this.numericUpDownI4.DecimalPlaces = 2;
            this.numericUpDownI4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownI4.Location = new System.Drawing.Point(237, 140);
            this.numericUpDownI4.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownI4.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownI4.MaxValue = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.numericUpDownI4.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownI4.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI4.Name = "numericUpDownI4";
            this.numericUpDownI4.PowBottom = -1;
            this.numericUpDownI4.PowMiddle = -1;
            this.numericUpDownI4.PowTop = -1;
            this.numericUpDownI4.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownI4.Step = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI4.TabIndex = 25;
            this.numericUpDownI4.Unit = "А";
            this.numericUpDownI4.Value = new decimal(new int[] {
            25000,
            0,
            0,
            327680});
            // 
            // numericUpDownI3
            // 
            this.numericUpDownI3.DecimalPlaces = 2;
            this.numericUpDownI3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownI3.Location = new System.Drawing.Point(237, 114);
            this.numericUpDownI3.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownI3.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownI3.MaxValue = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.numericUpDownI3.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownI3.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI3.Name = "numericUpDownI3";
            this.numericUpDownI3.PowBottom = -1;
            this.numericUpDownI3.PowMiddle = -1;
            this.numericUpDownI3.PowTop = -1;
            this.numericUpDownI3.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownI3.Step = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI3.TabIndex = 24;
            this.numericUpDownI3.Unit = "А";
            this.numericUpDownI3.Value = new decimal(new int[] {
            25000,
            0,
            0,
            327680});
            // 
            // numericUpDownI2
            // 
            this.numericUpDownI2.DecimalPlaces = 2;
            this.numericUpDownI2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownI2.Location = new System.Drawing.Point(237, 88);
            this.numericUpDownI2.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownI2.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownI2.MaxValue = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.numericUpDownI2.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownI2.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI2.Name = "numericUpDownI2";
            this.numericUpDownI2.PowBottom = -1;
            this.numericUpDownI2.PowMiddle = -1;
            this.numericUpDownI2.PowTop = -1;
            this.numericUpDownI2.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownI2.Step = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI2.TabIndex = 23;
            this.numericUpDownI2.Unit = "А";
            this.numericUpDownI2.Value = new decimal(new int[] {
            25000,
            0,
            0,
            327680});
            // 
            // numericUpDownI1
            // 
            this.numericUpDownI1.DecimalPlaces = 2;
            this.numericUpDownI1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numericUpDownI1.Location = new System.Drawing.Point(237, 62);
            this.numericUpDownI1.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownI1.MaximumSize = new System.Drawing.Size(200, 40);
            this.numericUpDownI1.MaxValue = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.numericUpDownI1.MinimumSize = new System.Drawing.Size(30, 10);
            this.numericUpDownI1.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI1.Name = "numericUpDownI1";
            this.numericUpDownI1.PowBottom = -1;
            this.numericUpDownI1.PowMiddle = -1;
            this.numericUpDownI1.PowTop = -1;
            this.numericUpDownI1.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownI1.Step = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownI1.TabIndex = 22;
            this.numericUpDownI1.Unit = "А";
            this.numericUpDownI1.Value = new decimal(new int[] {
            25000,
            0,
            0,
            327680});
            // 
            // FramePower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownI4);
            this.Controls.Add(this.numericUpDownI3);
            this.Controls.Add(this.numericUpDownI2);
            this.Controls.Add(this.numericUpDownI1);
            this.Controls.Add(this.numericUpDownU4);
            this.Controls.Add(this.numericUpDownU3);
            this.Controls.Add(this.numericUpDownU2);
            this.Controls.Add(this.numericUpDownU1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textPS);
            this.Controls.Add(this.label1);
            this.Name = "FramePower";
            this.Size = new System.Drawing.Size(344, 208);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textPS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private JalteRen.SpinEditDE numericUpDownU1;
        private JalteRen.SpinEditDE numericUpDownU2;
        private JalteRen.SpinEditDE numericUpDownU3;
        private JalteRen.SpinEditDE numericUpDownU4;
        private JalteRen.SpinEditDE numericUpDownI4;
        private JalteRen.SpinEditDE numericUpDownI3;
        private JalteRen.SpinEditDE numericUpDownI2;
        private JalteRen.SpinEditDE numericUpDownI1;

    }
}
