namespace Multitest
{
partial class FormSaveProfiles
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
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaveProfiles));
    this.buttonSaveAs = new DevExpress.XtraEditors.SimpleButton();
    this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
    this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
    this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
    this.comboBoxName = new DevExpress.XtraEditors.ComboBoxEdit();
    this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
    ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBoxName.Properties)).BeginInit();
    this.SuspendLayout();
    // 
    // buttonSaveAs
    // 
    resources.ApplyResources(this.buttonSaveAs, "buttonSaveAs");
    this.buttonSaveAs.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonSaveAs.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
    this.buttonSaveAs.Name = "buttonSaveAs";
    this.buttonSaveAs.Click += new System.EventHandler(this.ButtonSaveAs_Click);
    // 
    // buttonSave
    // 
    resources.ApplyResources(this.buttonSave, "buttonSave");
    this.buttonSave.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonSave.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
    this.buttonSave.Name = "buttonSave";
    this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
    // 
    // buttonCancel
    // 
    resources.ApplyResources(this.buttonCancel, "buttonCancel");
    this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.buttonCancel.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonCancel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
    this.buttonCancel.Name = "buttonCancel";
    // 
    // imageCollection1
    // 
    this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
    this.imageCollection1.InsertGalleryImage("iconsetsigns3_16x16.png", "images/conditional%20formatting/iconsetsigns3_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/conditional%20formatting/iconsetsigns3_16x16.png"), 0);
    this.imageCollection1.Images.SetKeyName(0, "iconsetsigns3_16x16.png");
    // 
    // comboBoxName
    // 
    resources.ApplyResources(this.comboBoxName, "comboBoxName");
    this.comboBoxName.Name = "comboBoxName";
    this.comboBoxName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
    new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxName.Properties.Buttons"))))});
    // 
    // saveFileDialog1
    // 
    this.saveFileDialog1.DefaultExt = "mpr";
    resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
    this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.SaveFileDialog1_FileOk);
    // 
    // FormSaveProfiles
    // 
    this.AcceptButton = this.buttonSave;
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.buttonCancel;
    this.Controls.Add(this.comboBoxName);
    this.Controls.Add(this.buttonCancel);
    this.Controls.Add(this.buttonSave);
    this.Controls.Add(this.buttonSaveAs);
    this.DoubleBuffered = true;
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "FormSaveProfiles";
    this.Load += new System.EventHandler(this.FormSaveProfiles_Load);
    this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormSaveProfiles_HelpRequested);
    ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBoxName.Properties)).EndInit();
    this.ResumeLayout(false);
  }

  private DevExpress.XtraEditors.SimpleButton buttonSaveAs;
  private DevExpress.XtraEditors.SimpleButton buttonSave;
  private DevExpress.XtraEditors.SimpleButton buttonCancel;
  private DevExpress.Utils.ImageCollection imageCollection1;
  private DevExpress.XtraEditors.ComboBoxEdit comboBoxName;
  private System.Windows.Forms.SaveFileDialog saveFileDialog1;
}
}
