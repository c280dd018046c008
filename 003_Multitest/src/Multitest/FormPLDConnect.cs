/*
 * Lets the user pick a VISA instrument of one resource type from a list, then returns its address
 * and description. When the dialog is shown, or refresh is clicked, Search runs on a worker thread
 * and fills a shared DataTable. Meanwhile the UI thread pumps messages for up to five seconds,
 * then UpdateDevicesList copies the table into the list view under the same lock. Instruments the
 * parent test reports as busy are shown in gray and can't be chosen. After the dialog closes,
 * GetAddress and GetDevInfo return the selection, and DeviceList enumerates resource strings
 * directly without the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;

namespace Multitest
{
    public partial class FormPLDConnect : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// VISA resource search expression passed to FindRsrc; DeviceType can replace it.
        /// </summary>
        string sDeviceType;
        /// <summary>
        /// Address and "type serial" text of the chosen instrument; both stay empty unless a
        /// non-busy row is selected.
        /// </summary>
        string sAddress, sDevInfo;
        BaseTest ParentTest;
        /// <summary>
        /// Text of the cell under the mouse when the context menu opened; the copy item puts it on
        /// the clipboard.
        /// </summary>
        string textBuffr;
        /// <summary>
        /// Written by Search on the worker thread and read by UpdateDevicesList on the UI thread;
        /// rows are added and read under a lock on the table.
        /// </summary>
        DataTable devicesTable;
        private ResourceManager LocRM = new System.Resources.ResourceManager(typeof(Core.Properties.Resources));
        public FormPLDConnect(string sType, BaseTest parentTest)
        {
            InitializeComponent();
            ParentTest = parentTest;
            sDeviceType = sType;
            sAddress = sDevInfo = "";
            // This single item becomes Items[0], which contextMenuStrip1_Opening enables or
            // disables.
            ToolStripMenuItem item = new ToolStripMenuItem(LocRM.GetString("cntxtMenuCopy"));
            this.contextMenuStrip1.Items.Add(item);
            item.Click += new System.EventHandler(copyMenuItem_Click);
        }

        private void copyMenuItem_Click(object sender, System.EventArgs e)
        {
            // Clipboard calls need a single-threaded apartment, so the copy runs on its own STA
            // thread and Join waits for it to finish.
            Thread thr = new Thread(() => System.Windows.Forms.Clipboard.SetText(textBuffr));
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
            thr.Join();
        }

        private void FormPLDConnect_Shown(object sender, EventArgs e)
        {
            Thread thr = new Thread(Search);
            Stopwatch timer = new Stopwatch();
            timer.Start();
            buttonRefresh.Enabled = false;
            progressPanel1.Show();
            thr.Start();
            // Keeps the UI responsive while waiting; after 5000 ms the list shows whatever rows
            // Search has added so far.
            while (thr.IsAlive && timer.ElapsedMilliseconds<5000)
            { System.Windows.Forms.Application.DoEvents(); };
            thr.Interrupt();
            timer.Stop();
            UpdateDevicesList();

            progressPanel1.Hide();
            buttonRefresh.Enabled = true;

            // An empty result opens the flyout hint attached to the list view.
            if (listViewDevices.Items.Count == 0)
                this.flyoutPanel1.ShowBeakForm();
        }

        private void UpdateDevicesList()
        {
            listViewDevices.Items.Clear();
            DataTable table = devicesTable;
            if (table == null)
                return;
            int index;
            // Takes the same lock Search holds while adding a row, so a search still running after
            // the timeout can't change Rows during this loop.
            lock (table)
            foreach (DataRow deviceRow in table.Rows)
            {
                index = listViewDevices.Items.Add((string)deviceRow["Type"]).Index;
                listViewDevices.Items[index].SubItems.Add((string)deviceRow["Serial"]);
                listViewDevices.Items[index].SubItems.Add((string)deviceRow["Address"]);
                listViewDevices.Items[index].SubItems.Add((string)deviceRow["Address"]);
                // Gray marks a busy instrument; the selection and double-click handlers treat only
                // black rows as usable.
                listViewDevices.Items[index].ForeColor = ((bool)deviceRow["Busy"]) ? Color.Gray : Color.Black;
            }
        }

        private void Search()
        {
            int defaultRM, session, result, retCount;
            StringBuilder buffr = new StringBuilder(500);
            if (devicesTable != null)
                devicesTable = null;
            // A new table for each search, so a refresh never mixes in old rows.
            DataTable table = new DataTable("Instruments");
            table.Columns.Add("Type", System.Type.GetType("System.String"));
            table.Columns.Add("Serial", System.Type.GetType("System.String"));
            table.Columns.Add("Address", System.Type.GetType("System.String"));
            table.Columns.Add("Busy", System.Type.GetType("System.Boolean"));
            // Address is the primary key, so Rows.Add throws on a second row whose address is
            // already present.
            table.PrimaryKey = new DataColumn[] { table.Columns["Address"] };
            devicesTable = table;

            MiVisa.GetDefaultRM(out defaultRM);
            result = MiVisa.FindRsrc(defaultRM, sDeviceType, out session, out retCount, buffr);
            // A zero result from FindRsrc or FindNext means a match was written into buffr; the
            // first nonzero result ends the loop.
            while (result == 0)
            {
                DataRow row = table.NewRow();
                // Address and busy state are read from buffr before GetAttribute reuses the same
                // buffer for model and serial.
                row["Address"] = buffr.ToString();
                row["Busy"] = ParentTest.GetDeviceBusyState(buffr.ToString());


                MiVisa.GetAttribute(session, MiVisa.ObjectAttrs.VI_ATTR_MODEL_NAME, buffr);
                row["Type"] = buffr.ToString();

                MiVisa.GetAttribute(session, -1073806944, buffr);
                row["Serial"] = buffr.ToString();

                lock (table)
                    table.Rows.Add(row);
                result = MiVisa.FindNext(session, buffr);
            }
            MiVisa.Close(defaultRM);
        }

        private void listViewDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            bool bCanUse = false;
            if (listViewDevices.FocusedItem == null)
                return;
            bCanUse = listViewDevices.FocusedItem.ForeColor == Color.Black;
            // Connect is enabled only for a selected, non-busy row; deselecting clears both
            // results.
            buttonConnect.Enabled = e.IsSelected && bCanUse;
            // SubItems[2] is the Address column, since index 0 holds the type and 1 the serial;
            // sDevInfo joins type and serial with a space.
            sAddress = e.IsSelected && bCanUse ? listViewDevices.FocusedItem.SubItems[2].Text : "";
            sDevInfo = e.IsSelected && bCanUse ? listViewDevices.FocusedItem.Text + " " + listViewDevices.FocusedItem.SubItems[1].Text : "";
        }

        public string GetAddress()
        {
            return sAddress;
        }

        public string GetDevInfo()
        {
            return sDevInfo;
        }

        private void listViewDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listViewDevices.FocusedItem == null)
                return;
            // Double-clicking a usable row closes the modal dialog with OK, the same result as
            // Connect.
            if (listViewDevices.FocusedItem.ForeColor == Color.Black)
                this.DialogResult = DialogResult.OK;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Point pos = listViewDevices.PointToClient(Control.MousePosition);
            ListViewHitTestInfo clickInfo = listViewDevices.HitTest(pos);
            // Cancels the menu on an empty list, above the first row, or where the mouse is over
            // no cell.
            if (listViewDevices.Items.Count == 0 || pos.Y<listViewDevices.Items[0].Position.Y || clickInfo.Item == null || clickInfo.SubItem == null)
            {
                e.Cancel = true;
                return;
            }
            textBuffr = clickInfo.SubItem.Text;
            // An empty cell leaves the copy item disabled.
            contextMenuStrip1.Items[0].Enabled = !String.IsNullOrEmpty(textBuffr);
        }

        /// <summary>
        /// Runs its own synchronous search each time it is read, separate from the dialog's table.
        /// </summary>
        public List<string> DeviceList 
        {
            get
            {
                List<string> devices = new List<string>();
                int defaultRM, session, result, retCount;
                StringBuilder buffr = new StringBuilder(500);

                MiVisa.GetDefaultRM(out defaultRM);
                result = MiVisa.FindRsrc(defaultRM, sDeviceType, out session, out retCount, buffr);
                while (result == 0)
                {
                    string tmpRsrc = buffr.ToString();
                    devices.Add(tmpRsrc);

                    // When a resource contains 0x0040, 0x0042 or 0x0044, a second string with that
                    // part raised by one is also listed. For example, a resource containing
                    // "0x0040" yields itself, then the same string with "0x0041". Only the first
                    // matching pattern is replaced.
                    if (tmpRsrc.Contains("0x0040"))
                        tmpRsrc = tmpRsrc.Replace("0x0040", "0x0041");
                    else if (tmpRsrc.Contains("0x0042"))
                        tmpRsrc = tmpRsrc.Replace("0x0042", "0x0043");
                    else if (tmpRsrc.Contains("0x0044"))
                        tmpRsrc = tmpRsrc.Replace("0x0044", "0x0045");                
                
                    // Compares with the unchanged buffr, so the extra entry is added only when a
                    // replacement happened.
                    if (tmpRsrc != buffr.ToString())
                        devices.Add(tmpRsrc);

                    result = MiVisa.FindNext(session, buffr);
                }
                MiVisa.Close(defaultRM);

                return devices;
            }
        }

        private void FormPLDConnect_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens topic 3 of the application's help file.
            Help.ShowHelp(this, "Help\\Multitest.chm", HelpNavigator.TopicId, "3");
        }

        public string DeviceType
        {
            get { return sDeviceType; }
            set { sDeviceType = value; }
        }
    }
}
