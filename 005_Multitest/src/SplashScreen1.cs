/*
 * Borderless, topmost splash form without a taskbar entry that shows the caption over the
 * mt_splashscr image in the centre of the screen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Multitest
{
	/// <summary>
	/// Start-up splash (SplashScreenManager in MainForm), also shown while a profile loads.
	/// </summary>
	public class SplashScreen1 : Form
	{
		public SplashScreen1()
		{
			Label labelCaption = new Label();
			labelCaption.Text = "Multitest";
			// Keeps the form's font family but makes the caption 20-point bold.
			labelCaption.Font = new Font(Font.FontFamily, 20f, FontStyle.Bold);
			labelCaption.TextAlign = ContentAlignment.MiddleCenter;
			labelCaption.Dock = DockStyle.Fill;
			labelCaption.Image = Properties.Resources.mt_splashscr;
			Controls.Add(labelCaption);
			ClientSize = new Size(320, 160);
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
		}
	}
}
