namespace TestRTM
{
    partial class FormVariableParametr
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVariableParametr));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonTable = new System.Windows.Forms.RadioButton();
            this.radioButtonSweep = new System.Windows.Forms.RadioButton();
            this.labelInfoStep = new System.Windows.Forms.TextBox();
            this.buttonClearDateTable = new System.Windows.Forms.Button();
            this.buttonSaveList = new System.Windows.Forms.Button();
            this.buttonOpenList = new System.Windows.Forms.Button();
            this.textBoxTable = new System.Windows.Forms.TextBox();
            this.labelStop = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.labelNum = new System.Windows.Forms.Label();
            this.spinEditStart = new JalteRen.SpinEditDE();
            this.spinEditStop = new JalteRen.SpinEditDE();
            this.spinEditNum = new JalteRen.SpinEditDE();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonTable);
            this.groupBox1.Controls.Add(this.radioButtonSweep);
            this.groupBox1.Controls.Add(this.labelInfoStep);
            this.groupBox1.Controls.Add(this.buttonClearDateTable);
            this.groupBox1.Controls.Add(this.buttonSaveList);
            this.groupBox1.Controls.Add(this.buttonOpenList);
            this.groupBox1.Controls.Add(this.textBoxTable);
            this.groupBox1.Controls.Add(this.labelStop);
            this.groupBox1.Controls.Add(this.labelStart);
            this.groupBox1.Controls.Add(this.labelStep);
            this.groupBox1.Controls.Add(this.labelNum);
            this.groupBox1.Controls.Add(this.spinEditNum);
            this.groupBox1.Controls.Add(this.spinEditStop);
            this.groupBox1.Controls.Add(this.spinEditStart);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonTable
            // 
            resources.ApplyResources(this.radioButtonTable, "radioButtonTable");
            this.radioButtonTable.Name = "radioButtonTable";
            this.radioButtonTable.TabStop = true;
            this.radioButtonTable.UseVisualStyleBackColor = true;
            this.radioButtonTable.Click += new System.EventHandler(this.radioButton_stateChanged);
            // 
            // radioButtonSweep
            // 
            resources.ApplyResources(this.radioButtonSweep, "radioButtonSweep");
            this.radioButtonSweep.Checked = true;
            this.radioButtonSweep.Name = "radioButtonSweep";
            this.radioButtonSweep.TabStop = true;
            this.radioButtonSweep.UseVisualStyleBackColor = true;
            this.radioButtonSweep.Click += new System.EventHandler(this.radioButton_stateChanged);
            // 
            // labelInfoStep
            // 
            resources.ApplyResources(this.labelInfoStep, "labelInfoStep");
            this.labelInfoStep.Name = "labelInfoStep";
            this.labelInfoStep.ReadOnly = true;
            // 
            // buttonClearDateTable
            // 
            this.buttonClearDateTable.Image = global::Core.Properties.Resources.clr_list;
            resources.ApplyResources(this.buttonClearDateTable, "buttonClearDateTable");
            this.buttonClearDateTable.Name = "buttonClearDateTable";
            this.buttonClearDateTable.UseVisualStyleBackColor = true;
            this.buttonClearDateTable.Click += new System.EventHandler(this.buttonClearDateTable_Click);
            // 
            // buttonSaveList
            // 
            this.buttonSaveList.Image = global::Core.Properties.Resources.Savesmall;
            resources.ApplyResources(this.buttonSaveList, "buttonSaveList");
            this.buttonSaveList.Name = "buttonSaveList";
            this.buttonSaveList.UseVisualStyleBackColor = true;
            this.buttonSaveList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenSaveListDate);
            // 
            // buttonOpenList
            // 
            this.buttonOpenList.Image = global::Core.Properties.Resources.OpenFile_small;
            resources.ApplyResources(this.buttonOpenList, "buttonOpenList");
            this.buttonOpenList.Name = "buttonOpenList";
            this.buttonOpenList.UseVisualStyleBackColor = true;
            this.buttonOpenList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenSaveListDate);
            // 
            // textBoxTable
            // 
            resources.ApplyResources(this.textBoxTable, "textBoxTable");
            this.textBoxTable.Name = "textBoxTable";
            this.textBoxTable.TextChanged += new System.EventHandler(this.textBoxTable_TextChanged);
            // 
            // labelStop
            // 
            resources.ApplyResources(this.labelStop, "labelStop");
            this.labelStop.Name = "labelStop";
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            // 
            // labelStep
            // 
            resources.ApplyResources(this.labelStep, "labelStep");
            this.labelStep.Name = "labelStep";
            // 
            // labelNum
            // 
            resources.ApplyResources(this.labelNum, "labelNum");
            this.labelNum.Name = "labelNum";
            // 
            // spinEditStart
            // 
            resources.ApplyResources(this.spinEditStart, "spinEditStart");
            this.spinEditStart.MaxValue = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
            this.spinEditStart.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStart.Name = "spinEditStart";
            this.spinEditStart.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditStart.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStart.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // spinEditStop
            // 
            resources.ApplyResources(this.spinEditStop, "spinEditStop");
            this.spinEditStop.MaxValue = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
            this.spinEditStop.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStop.Name = "spinEditStop";
            this.spinEditStop.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditStop.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStop.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // spinEditNum
            // 
            resources.ApplyResources(this.spinEditNum, "spinEditNum");
            this.spinEditNum.MaxValue = new decimal(new int[] {
            5001,
            0,
            0,
            0});
            this.spinEditNum.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditNum.Name = "spinEditNum";
            this.spinEditNum.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditNum.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditNum.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.numericUpDown_ValueChanged);
            // 
            // FormVariableParametr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "FormVariableParametr";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Label labelStop;
        private System.Windows.Forms.Label labelNum;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.TextBox textBoxTable;
        private System.Windows.Forms.Button buttonSaveList;
        private System.Windows.Forms.Button buttonOpenList;
        private System.Windows.Forms.Button buttonClearDateTable;
        private System.Windows.Forms.TextBox labelInfoStep;
        private System.Windows.Forms.RadioButton radioButtonTable;
        private System.Windows.Forms.RadioButton radioButtonSweep;
        private JalteRen.SpinEditDE spinEditNum;
        private JalteRen.SpinEditDE spinEditStop;
        private JalteRen.SpinEditDE spinEditStart;
    }
}
