using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using DevExpress.XtraEditors;
using TestRTM;

namespace Multitest
{
	/// <summary>
	/// Modeless map of the 27 BSVCHK switches of the selected test. A changed switch is stored in
	/// the test's map and, with a BU session open, sent to the BU (CConfig.ConfigureBSVCHK).
	/// </summary>
	public class FormMapBSVCHK : XtraForm
	{
		private readonly CheckBox[] switches = new CheckBox[27];
		private StateBSVCHK pMap;
		private int BUSession;

		public FormMapBSVCHK()
		{
			for (int i = 0; i < switches.Length; i++)
			{
				switches[i] = new CheckBox();
				switches[i].Text = i.ToString();
				switches[i].Tag = i;
				switches[i].Location = new Point(12 + (i % 9) * 48, 12 + (i / 9) * 28);
				switches[i].Size = new Size(44, 24);
				switches[i].CheckedChanged += Switch_CheckedChanged;
				Controls.Add(switches[i]);
			}
			ClientSize = new Size(450, 100);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
		}

		public void SetBU(int session)
		{
			BUSession = session;
		}

		public void SetMap(StateBSVCHK map, string caption)
		{
			pMap = null;
			Text = Properties.Resources.BSVCHK_form_caption + " - " + caption;
			for (int i = 0; i < switches.Length; i++)
			{
				switches[i].Checked = (map != null) && ((map.map & (1 << i)) != 0);
				switches[i].Enabled = map != null;
			}
			pMap = map;
		}

		private void Switch_CheckedChanged(object sender, System.EventArgs e)
		{
			if (pMap == null)
				return;
			int bit = 1 << (int)((CheckBox)sender).Tag;
			pMap.map = ((CheckBox)sender).Checked ? (pMap.map | bit) : (pMap.map & ~bit);
			if (BUSession != 0)
				CConfig.ConfigureBSVCHK(BUSession, pMap.map);
		}
	}
}
