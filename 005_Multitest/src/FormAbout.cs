using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Multitest
{
	/// <summary>
	/// About box: program name, version (strVer) and copyright (strCopyright).
	/// </summary>
	public class FormAbout : XtraForm
	{
		private readonly ResourceManager LocRM = new ResourceManager(typeof(Properties.Resources));

		public FormAbout()
		{
			Label labelInfo = new Label();
			SimpleButton buttonOK = new SimpleButton();
			// strVer is a format string whose {0} receives the executing assembly's version, so
			// the label always shows the build that is running.
			labelInfo.Text = "Multitest" + Environment.NewLine
				+ String.Format(LocRM.GetString("strVer"), Assembly.GetExecutingAssembly().GetName().Version) + Environment.NewLine
				+ LocRM.GetString("strCopyright");
			labelInfo.Location = new Point(12, 12);
			labelInfo.Size = new Size(276, 60);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(213, 80);
			buttonOK.Size = new Size(75, 25);
			Text = "Multitest";
			ClientSize = new Size(300, 117);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			// Enter and Esc both close the dialog, and either way it returns DialogResult.OK.
			AcceptButton = CancelButton = buttonOK;
			Controls.Add(labelInfo);
			Controls.Add(buttonOK);
		}
	}
}
