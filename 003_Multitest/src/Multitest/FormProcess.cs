/*
 * Shows a small status popup centered over a parent form, with a message and an image. It works
 * either as a timed notice or as a progress display. Activate starts a timer whose tick hides the
 * window once. ShowProgress stops that timer and shows or hides the window from a fraction. Both
 * can be called directly or through the two delegate fields.
 */
namespace Multitest
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormProcess : Form
    {
        public ActivateType ActivateDelegate;
        public ShowProgressType ShowProgressDelegate;
        private Form pParent;
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Timer timer1;
        private ProgressBar progressBar;

        public FormProcess(Form parent)
        {
            this.InitializeComponent();
            base.Hide();
            this.pParent = parent;
            base.StartPosition = FormStartPosition.Manual;
            this.ActivateDelegate = new ActivateType(this.Activate);
            this.ShowProgressDelegate = new ShowProgressType(this.ShowProgress);
        }

        public void Activate(string text, int timeLength, Image image)
        {
            this.label1.Text = text;
            this.pictureBox1.Image = image;
            // A zero or negative length only updates the text and image; no timer starts and the
            // window keeps its current visibility.
            if (timeLength > 0)
            {
                // Interval is in milliseconds, and the timer fires once because the tick handler
                // disables it.
                this.timer1.Interval = timeLength;
                this.timer1.Enabled = true;
                if (!base.Visible)
                {
                    // Centers over the parent, e.g. parent X=100, width 800 and popup width 300
                    // gives X = 100 + (800-300)/2 = 350.
                    base.Location = new Point(this.pParent.Location.X + ((this.pParent.Width - base.Width) / 2), this.pParent.Location.Y + ((this.pParent.Height - base.Height) / 2));
                    base.Show(this.pParent);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormProcess));
            this.label1 = new Label();
            this.timer1 = new Timer(this.components);
            this.pictureBox1 = new PictureBox();
            this.progressBar = new ProgressBar();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.label1.UseWaitCursor = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            manager.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = Core.Properties.Resources.Wait;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            manager.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackgroundImage = null;
            this.progressBar.Font = null;
            this.progressBar.Name = "progressBar";
            this.progressBar.UseWaitCursor = true;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            this.BackgroundImage = null;
            base.ControlBox = false;
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox1);
            this.Font = null;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = null;
            base.Name = "FormProcess";
            base.ShowInTaskbar = false;
            base.UseWaitCursor = true;
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Ends an Activate notice by stopping the timer and hiding the window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            base.Hide();
        }

        public void ShowProgress(string text, double dProcess, Image image)
        {
            // Stops any pending Activate timeout so it cannot hide the window while progress is
            // still being shown.
            this.timer1.Enabled = false;
            this.label1.Text = text;
            this.pictureBox1.Image = image;
            if (dProcess < 1.0)
            {
                if (!this.progressBar.Visible)
                {
                    this.progressBar.Visible = true;
                }
                // The fraction maps to a percent, e.g. 0.456 becomes 46.
                this.progressBar.Value = Convert.ToInt32(dProcess * 100.0);
                if (!base.Visible)
                {
                    base.Location = new Point(this.pParent.Location.X + ((this.pParent.Width - base.Width) / 2), this.pParent.Location.Y + ((this.pParent.Height - base.Height) / 2));
                    base.Show(this.pParent);
                }
            }
            else
            {
                // A fraction of 1.0 or more means finished, so the bar and window are hidden.
                this.progressBar.Visible = false;
                if (base.Visible)
                {
                    base.Hide();
                }
            }
        }

        /// <summary>
        /// Returning true lets the popup appear without taking focus from the parent form.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        public delegate void ActivateType(string text, int timeLength, Image image);

        public delegate void ShowProgressType(string text, double dProcess, Image image);
    }
}
