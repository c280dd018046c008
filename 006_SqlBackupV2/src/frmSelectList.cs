/*
 * Lists the SQL Server instances found on the network when formTitle is "Veritabanı Seç" and, on
 * double-click, stores the chosen server encrypted in SQLServerName and closes. The caller must
 * set formTitle before the form loads, since Load copies it into the caption and uses it to choose
 * what to list; any other title leaves the grid empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;

namespace SqlBackupV2 {
    public partial class frmSelectList : DevExpress.XtraEditors.XtraForm {
        public frmSelectList() {
            InitializeComponent();
        }
        public string formTitle;
        private void frmSelectList_Load(object sender, EventArgs e) {
            this.Text = formTitle;
            ListDok();
        }
        private void ListDok() {
            if(formTitle == "Veritabanı Seç") {
                System.Data.DataTable dataTable = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                gcList.DataSource = dataTable;
            }
        }
        private void gcList_DoubleClick(object sender, EventArgs e) {
            if(formTitle == "Veritabanı Seç") {
                try {
                    // Column 1 holds the instance name and column 0 the server name, so "SRV" with
                    // "INST" becomes "SRV\INST", and an empty instance leaves only "SRV"; errors,
                    // such as having no selected row, are ignored.
                    string instanceName = gvList.GetRowCellValue(gvList.GetSelectedRows()[0], gvList.Columns[1]).ToString();
                    setSettings.Default.SQLServerName = EncryptDecrypt.Encrypt(gvList.GetRowCellValue(gvList.GetSelectedRows()[0], gvList.Columns[0]).ToString()
                    + (instanceName == "" ? "" : "\\" + instanceName));
                    this.Close();
                }
                catch {
                }
            }
        }
    }
}
