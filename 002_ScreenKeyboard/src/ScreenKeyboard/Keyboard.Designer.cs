using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ScreenKeyboard.Properties;

namespace ScreenKeyboard {
    public partial class Keyboard : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.button_7 = new DevExpress.XtraEditors.SimpleButton();
            this.button_8 = new DevExpress.XtraEditors.SimpleButton();
            this.button_9 = new DevExpress.XtraEditors.SimpleButton();
            this.button_4 = new DevExpress.XtraEditors.SimpleButton();
            this.button_5 = new DevExpress.XtraEditors.SimpleButton();
            this.button_6 = new DevExpress.XtraEditors.SimpleButton();
            this.button_1 = new DevExpress.XtraEditors.SimpleButton();
            this.button_2 = new DevExpress.XtraEditors.SimpleButton();
            this.button_3 = new DevExpress.XtraEditors.SimpleButton();
            this.button_0 = new DevExpress.XtraEditors.SimpleButton();
            this.button_minus = new DevExpress.XtraEditors.SimpleButton();
            this.button_point = new DevExpress.XtraEditors.SimpleButton();
            this.button_one = new DevExpress.XtraEditors.SimpleButton();
            this.button_two = new DevExpress.XtraEditors.SimpleButton();
            this.button_three = new DevExpress.XtraEditors.SimpleButton();
            this.button_del = new DevExpress.XtraEditors.SimpleButton();
            this.separatorHoriz = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorVert = new DevExpress.XtraEditors.SeparatorControl();
            this.textEditStep = new DevExpress.XtraEditors.TextEdit();
            this.labelStep = new DevExpress.XtraEditors.LabelControl();
            this.labelUnit = new DevExpress.XtraEditors.LabelControl();
            this.tEditDisabled = new DevExpress.XtraEditors.TextEdit();
            this.tEditEnabled = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorHoriz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorVert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tEditDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tEditEnabled.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // button_7
            // 
            this.button_7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_7.Appearance.Options.UseFont = true;
            this.button_7.Location = new System.Drawing.Point(2, 2);
            this.button_7.Name = "button_7";
            this.button_7.Size = new System.Drawing.Size(33, 31);
            this.button_7.TabIndex = 5;
            this.button_7.TabStop = false;
            this.button_7.Text = "7";
            this.button_7.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_8
            // 
            this.button_8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_8.Appearance.Options.UseFont = true;
            this.button_8.Location = new System.Drawing.Point(37, 2);
            this.button_8.Name = "button_8";
            this.button_8.Size = new System.Drawing.Size(33, 31);
            this.button_8.TabIndex = 6;
            this.button_8.TabStop = false;
            this.button_8.Text = "8";
            this.button_8.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_9
            // 
            this.button_9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_9.Appearance.Options.UseFont = true;
            this.button_9.Location = new System.Drawing.Point(72, 2);
            this.button_9.Name = "button_9";
            this.button_9.Size = new System.Drawing.Size(33, 31);
            this.button_9.TabIndex = 7;
            this.button_9.TabStop = false;
            this.button_9.Text = "9";
            this.button_9.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_4
            // 
            this.button_4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_4.Appearance.Options.UseFont = true;
            this.button_4.Location = new System.Drawing.Point(2, 35);
            this.button_4.Name = "button_4";
            this.button_4.Size = new System.Drawing.Size(33, 31);
            this.button_4.TabIndex = 8;
            this.button_4.TabStop = false;
            this.button_4.Text = "4";
            this.button_4.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_5
            // 
            this.button_5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_5.Appearance.Options.UseFont = true;
            this.button_5.Location = new System.Drawing.Point(37, 35);
            this.button_5.Name = "button_5";
            this.button_5.Size = new System.Drawing.Size(33, 31);
            this.button_5.TabIndex = 9;
            this.button_5.TabStop = false;
            this.button_5.Text = "5";
            this.button_5.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_6
            // 
            this.button_6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_6.Appearance.Options.UseFont = true;
            this.button_6.Location = new System.Drawing.Point(72, 35);
            this.button_6.Name = "button_6";
            this.button_6.Size = new System.Drawing.Size(33, 31);
            this.button_6.TabIndex = 10;
            this.button_6.TabStop = false;
            this.button_6.Text = "6";
            this.button_6.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_1
            // 
            this.button_1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_1.Appearance.Options.UseFont = true;
            this.button_1.Location = new System.Drawing.Point(2, 68);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(33, 31);
            this.button_1.TabIndex = 11;
            this.button_1.TabStop = false;
            this.button_1.Text = "1";
            this.button_1.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_2
            // 
            this.button_2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_2.Appearance.Options.UseFont = true;
            this.button_2.Location = new System.Drawing.Point(37, 68);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(33, 31);
            this.button_2.TabIndex = 12;
            this.button_2.TabStop = false;
            this.button_2.Text = "2";
            this.button_2.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_3
            // 
            this.button_3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_3.Appearance.Options.UseFont = true;
            this.button_3.Location = new System.Drawing.Point(72, 68);
            this.button_3.Name = "button_3";
            this.button_3.Size = new System.Drawing.Size(33, 31);
            this.button_3.TabIndex = 13;
            this.button_3.TabStop = false;
            this.button_3.Text = "3";
            this.button_3.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_0
            // 
            this.button_0.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_0.Appearance.Options.UseFont = true;
            this.button_0.Location = new System.Drawing.Point(37, 101);
            this.button_0.Name = "button_0";
            this.button_0.Size = new System.Drawing.Size(33, 31);
            this.button_0.TabIndex = 14;
            this.button_0.TabStop = false;
            this.button_0.Text = "0";
            this.button_0.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_minus
            // 
            this.button_minus.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_minus.Appearance.Options.UseFont = true;
            this.button_minus.Location = new System.Drawing.Point(2, 101);
            this.button_minus.Name = "button_minus";
            this.button_minus.Size = new System.Drawing.Size(33, 31);
            this.button_minus.TabIndex = 16;
            this.button_minus.TabStop = false;
            this.button_minus.Text = "\u00b1";
            this.button_minus.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_point
            // 
            this.button_point.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_point.Appearance.Options.UseFont = true;
            this.button_point.Location = new System.Drawing.Point(72, 101);
            this.button_point.Name = "button_point";
            this.button_point.Size = new System.Drawing.Size(33, 31);
            this.button_point.TabIndex = 15;
            this.button_point.TabStop = false;
            this.button_point.Text = ",";
            this.button_point.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // button_one
            // 
            this.button_one.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_one.Appearance.Options.UseFont = true;
            this.button_one.ImageOptions.Image = global::ScreenKeyboard.Properties.Resources.Enter;
            this.button_one.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.button_one.Location = new System.Drawing.Point(112, 101);
            this.button_one.MinimumSize = new System.Drawing.Size(37, 31);
            this.button_one.Name = "button_one";
            this.button_one.Size = new System.Drawing.Size(48, 31);
            this.button_one.TabIndex = 1;
            this.button_one.TabStop = false;
            this.button_one.Click += new System.EventHandler(this.buttonReturnClick);
            // 
            // button_two
            // 
            this.button_two.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_two.Appearance.Options.UseFont = true;
            this.button_two.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.button_two.Location = new System.Drawing.Point(112, 68);
            this.button_two.MinimumSize = new System.Drawing.Size(37, 31);
            this.button_two.Name = "button_two";
            this.button_two.Size = new System.Drawing.Size(48, 31);
            this.button_two.TabIndex = 2;
            this.button_two.TabStop = false;
            this.button_two.Click += new System.EventHandler(this.buttonReturnClick);
            // 
            // button_three
            // 
            this.button_three.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_three.Appearance.Options.UseFont = true;
            this.button_three.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.BottomLeft;
            this.button_three.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.button_three.Location = new System.Drawing.Point(112, 35);
            this.button_three.MinimumSize = new System.Drawing.Size(37, 31);
            this.button_three.Name = "button_three";
            this.button_three.Size = new System.Drawing.Size(48, 31);
            this.button_three.TabIndex = 3;
            this.button_three.TabStop = false;
            this.button_three.Click += new System.EventHandler(this.buttonReturnClick);
            // 
            // button_del
            // 
            this.button_del.ImageOptions.Image = global::ScreenKeyboard.Properties.Resources.backspace;
            this.button_del.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.button_del.ImageOptions.SvgImageSize = new System.Drawing.Size(28, 22);
            this.button_del.Location = new System.Drawing.Point(112, 2);
            this.button_del.Name = "button_del";
            this.button_del.Size = new System.Drawing.Size(48, 31);
            this.button_del.TabIndex = 4;
            this.button_del.TabStop = false;
            this.button_del.Click += new System.EventHandler(this.buttonMainClick);
            // 
            // separatorHoriz
            // 
            this.separatorHoriz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorHoriz.LineAlignment = DevExpress.XtraEditors.Alignment.Center;
            this.separatorHoriz.Location = new System.Drawing.Point(2, 135);
            this.separatorHoriz.LookAndFeel.UseDefaultLookAndFeel = false;
            this.separatorHoriz.Margin = new System.Windows.Forms.Padding(0);
            this.separatorHoriz.Name = "separatorHoriz";
            this.separatorHoriz.Padding = new System.Windows.Forms.Padding(0);
            this.separatorHoriz.Size = new System.Drawing.Size(158, 1);
            this.separatorHoriz.TabIndex = 25;
            this.separatorHoriz.TabStop = false;
            // 
            // separatorVert
            // 
            this.separatorVert.LineAlignment = DevExpress.XtraEditors.Alignment.Center;
            this.separatorVert.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorVert.Location = new System.Drawing.Point(108, 2);
            this.separatorVert.LookAndFeel.UseDefaultLookAndFeel = false;
            this.separatorVert.Margin = new System.Windows.Forms.Padding(0);
            this.separatorVert.Name = "separatorVert";
            this.separatorVert.Padding = new System.Windows.Forms.Padding(0);
            this.separatorVert.Size = new System.Drawing.Size(1, 130);
            this.separatorVert.TabIndex = 26;
            // 
            // textEditStep
            // 
            this.textEditStep.Location = new System.Drawing.Point(37, 139);
            this.textEditStep.Name = "textEditStep";
            this.textEditStep.Properties.HideSelection = false;
            this.textEditStep.Properties.ReadOnly = true;
            this.textEditStep.Properties.Click += new System.EventHandler(this.textEditStep_Properties_Click); 
            this.textEditStep.Size = new System.Drawing.Size(72, 20);
            this.textEditStep.TabIndex = 27;
            this.textEditStep.MouseClick += new MouseEventHandler(this.textEditStep_MouseClick);
            this.textEditStep.MouseCaptureChanged += new System.EventHandler(this.textEditStep_MouseCaptureChanged);
            // 
            // labelStep
            // 
            this.labelStep.Location = new System.Drawing.Point(10, 142);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(21, 13);
            this.labelStep.TabIndex = 28;
            this.labelStep.Text = "Шаг";
            // 
            // labelUnit
            // 
            this.labelUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnit.Location = new System.Drawing.Point(121, 142);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Padding = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.labelUnit.Size = new System.Drawing.Size(15, 13);
            this.labelUnit.TabIndex = 29;
            // 
            // tEditDisabled
            // 
            this.tEditDisabled.Enabled = false;
            this.tEditDisabled.Location = new System.Drawing.Point(37, 139);
            this.tEditDisabled.Name = "tEditDisabled";
            this.tEditDisabled.Properties.HideSelection = false;
            this.tEditDisabled.Properties.ReadOnly = true;
            this.tEditDisabled.Properties.Click += new System.EventHandler(this.textEditStep_Properties_Click);
            this.tEditDisabled.Size = new System.Drawing.Size(1, 20);
            this.tEditDisabled.TabIndex = 30;
            this.tEditDisabled.Visible = false;
            // 
            // tEditEnabled
            // 
            this.tEditEnabled.Location = new System.Drawing.Point(37, 139);
            this.tEditEnabled.Name = "tEditEnabled";
            this.tEditEnabled.Properties.HideSelection = false;
            this.tEditEnabled.Properties.ReadOnly = true;
            this.tEditEnabled.Properties.Click += new System.EventHandler(this.textEditStep_Properties_Click);
            this.tEditEnabled.Size = new System.Drawing.Size(1, 20);
            this.tEditEnabled.TabIndex = 31;
            this.tEditEnabled.Visible = false;
            // 
            // Keyboard
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(162, 164);
            this.ControlBox = false;
            this.Controls.Add(this.tEditEnabled);
            this.Controls.Add(this.tEditDisabled);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.textEditStep);
            this.Controls.Add(this.separatorVert);
            this.Controls.Add(this.separatorHoriz);
            this.Controls.Add(this.button_three);
            this.Controls.Add(this.button_two);
            this.Controls.Add(this.button_one);
            this.Controls.Add(this.button_del);
            this.Controls.Add(this.button_point);
            this.Controls.Add(this.button_minus);
            this.Controls.Add(this.button_0);
            this.Controls.Add(this.button_3);
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.button_6);
            this.Controls.Add(this.button_5);
            this.Controls.Add(this.button_4);
            this.Controls.Add(this.button_9);
            this.Controls.Add(this.button_8);
            this.Controls.Add(this.button_7);
            this.DoubleBuffered = true;
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Glow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "Foggy";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "Keyboard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.ScreenKeyboard_Deactivate);
            this.Enter += new System.EventHandler(this.buttonMainClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Keyboard_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.separatorHoriz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorVert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tEditDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tEditEnabled.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        [DllImport("User32.dll")]
        private static extern bool AnimateWindow(IntPtr hWnd, int time, AnimateWindowFlags flags);
    }
}
