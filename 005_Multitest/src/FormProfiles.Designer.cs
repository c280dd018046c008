namespace Multitest
{
partial class FormProfiles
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
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfiles));
    this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
    this.buttonOpen = new DevExpress.XtraEditors.SimpleButton();
    this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
    this.listBoxProfiles = new DevExpress.XtraEditors.ListBoxControl();
    this.imageCollection1 = new DevExpress.Utils.ImageCollection();
    ((System.ComponentModel.ISupportInitialize)(this.listBoxProfiles)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
    this.SuspendLayout();
    // 
    // buttonDelete
    // 
    resources.ApplyResources(this.buttonDelete, "buttonDelete");
    this.buttonDelete.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
    this.buttonDelete.Name = "buttonDelete";
    this.buttonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
    // 
    // buttonOpen
    // 
    resources.ApplyResources(this.buttonOpen, "buttonOpen");
    this.buttonOpen.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonOpen.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
    this.buttonOpen.Name = "buttonOpen";
    this.buttonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
    // 
    // buttonCancel
    // 
    resources.ApplyResources(this.buttonCancel, "buttonCancel");
    this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.buttonCancel.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.buttonCancel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
    this.buttonCancel.Name = "buttonCancel";
    // 
    // listBoxProfiles
    // 
    resources.ApplyResources(this.listBoxProfiles, "listBoxProfiles");
    this.listBoxProfiles.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
    this.listBoxProfiles.Appearance.FontSizeDelta = ((int)(resources.GetObject("listBoxProfiles.Appearance.FontSizeDelta")));
    this.listBoxProfiles.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("listBoxProfiles.Appearance.FontStyleDelta")));
    this.listBoxProfiles.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("listBoxProfiles.Appearance.GradientMode")));
    this.listBoxProfiles.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("listBoxProfiles.Appearance.Image")));
    this.listBoxProfiles.Appearance.Options.UseTextOptions = true;
    this.listBoxProfiles.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
    this.listBoxProfiles.HtmlImages = this.imageCollection1;
    this.listBoxProfiles.ItemHeight = 40;
    this.listBoxProfiles.Name = "listBoxProfiles";
    this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.ListBoxProfiles_SelectedIndexChanged);
    this.listBoxProfiles.DoubleClick += new System.EventHandler(this.ListBoxProfiles_DoubleClick);
    // 
    // imageCollection1
    // 
    this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
    this.imageCollection1.InsertGalleryImage("iconsetsigns3_16x16.png", "images/conditional%20formatting/iconsetsigns3_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/conditional%20formatting/iconsetsigns3_16x16.png"), 0);
    this.imageCollection1.Images.SetKeyName(0, "iconsetsigns3_16x16.png");
    // 
    // FormProfiles
    // 
    this.AcceptButton = this.buttonOpen;
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.buttonCancel;
    this.Controls.Add(this.listBoxProfiles);
    this.Controls.Add(this.buttonCancel);
    this.Controls.Add(this.buttonOpen);
    this.Controls.Add(this.buttonDelete);
    this.DoubleBuffered = true;
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "FormProfiles";
    this.Load += new System.EventHandler(this.FormProfiles_Load);
    this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormProfiles_HelpRequested);
    ((System.ComponentModel.ISupportInitialize)(this.listBoxProfiles)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
    this.ResumeLayout(false);
  }

  private DevExpress.XtraEditors.SimpleButton buttonDelete;
  private DevExpress.XtraEditors.SimpleButton buttonOpen;
  private DevExpress.XtraEditors.SimpleButton buttonCancel;
  private DevExpress.XtraEditors.ListBoxControl listBoxProfiles;
  private DevExpress.Utils.ImageCollection imageCollection1;
}
}
