/*
 * Modal picker: the caller fills it with SetTraces, shows it, and after OK reads GetSelectedTrace.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Multitest
{
	/// <summary>
	/// Asks which of the visible traces is copied into a memory slot. SetTraces takes the four
	/// live trace names, null for a slot without a trace.
	/// </summary>
	public class TraceSelector : XtraForm
	{
		private readonly ListBox listTraces = new ListBox();

		public TraceSelector()
		{
			SimpleButton buttonOK = new SimpleButton();
			SimpleButton buttonCancel = new SimpleButton();
			listTraces.Location = new Point(12, 12);
			listTraces.Size = new Size(236, 82);
			// A double-click closes the dialog with OK only when an item is selected.
			listTraces.DoubleClick += (s, e) => { if (listTraces.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(92, 104);
			buttonOK.Size = new Size(75, 25);
			buttonCancel.Text = "Отмена";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(173, 104);
			buttonCancel.Size = new Size(75, 25);
			Text = "Выбор трассы";
			ClientSize = new Size(260, 141);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			// Enter confirms and Esc cancels.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.Add(listTraces);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
		}

		public void SetTraces(string[] traces)
		{
			listTraces.Items.Clear();
			// Null entries are skipped, so list positions need not match the caller's slot
			// numbers, and callers get back the trace name rather than an index.
			foreach (string trace in traces)
				if (trace != null)
					listTraces.Items.Add(trace);
			// With at least one trace the first one is preselected, so OK alone returns it; with
			// none, GetSelectedTrace gives null.
			if (listTraces.Items.Count > 0)
				listTraces.SelectedIndex = 0;
		}

		public string GetSelectedTrace
		{
			get { return listTraces.SelectedItem as string; }
		}
	}
}
