/*
 * Runs a desktop scheduler for SQL Server backups. Connecting lists the server's databases,
 * creates the SQLBackupV2 database with its Tasks and Logs tables and TaskUpdate procedure when it
 * is missing, and binds the Tasks rows to the scheduler and the task grid. Saving the daily form
 * inserts a pending Tasks row, one whose taskLastRunDate is null; timerController polls these
 * rows, deletes pending duplicates, and starts bwBackuper for at most one due row per tick. The
 * worker stops the timer, deletes the oldest FTP files while the used space is above the licensed
 * quota, and passes the task to CreateBackupFile.createBaktoZip. Its completion handler refreshes
 * the views, may mail a daily log report, and restarts the timer; the AlanKullanimi chart series
 * holds the used-space figure that GetAccountInfo writes and the worker reads back.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using SqlBackupV2.Properties;
using WinSCP;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using DevExpress.Data.Filtering;
using System.Threading;
using System.Management;

namespace SqlBackupV2
{
    public partial class frmMain : XtraForm
    {
        #region MethodSpace
        /// <summary>
        /// The chosen folder is written to txtLogLocation only when the dialog returns OK, so
        /// cancelling keeps the previous path.
        /// </summary>
        private void txtLogLocation_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog fld = new FolderBrowserDialog();
            fld.Description = "Log Dosyası Konumu";
            fld.RootFolder = Environment.SpecialFolder.Desktop;
            if (fld.ShowDialog() == DialogResult.OK)
                txtLogLocation.Text = fld.SelectedPath;
        }

        /// <summary>
        /// sendMail.SendMail reports success by returning the string "true"; any other returned
        /// text is treated as the failure reason and shown to the user. The body starts with the
        /// decrypted LicenseUnvan setting.
        /// </summary>
        private void btnSendTestMail_Click(object sender, EventArgs e)
        {
            string gMailRet = sendMail.SendMail("SQLBackupV2 Test Mail", EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan) + "\nSQLBackupV2 Mail Ayarları Doğru Şekilde Yapılandırılmış");
            if (gMailRet == "true") { MessageBox.Show("Test Maili Gönderildi", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            else
                MessageBox.Show("Test Maili Başarısız!\n" + gMailRet, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// The upload test reads the FTP location and credentials from the text boxes as they are
        /// now, not from the saved settings, so values can be tried before they are stored. It uses
        /// the same "true" or error-text return convention as the mail test.
        /// </summary>
        private void btnSendTestFile_Click(object sender, EventArgs e)
        {
            string gUploadTest = uploadFTP.uploadTest(txtBackupLocation.Text, txtBackupLocationUserName.Text, txtBackupLocationPass.Text);
            if (gUploadTest == "true") { MessageBox.Show("Test Dosyası Yüklemesi Başarılı!", "Başarılı"); return; }
            else
                MessageBox.Show("Test Dosyası Yüklenemedi!\n" + gUploadTest, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Expects an open connection to the server, as DBBaglan passes its master connection. Only
        /// the CREATE DATABASE is guarded with IF NOT EXISTS; the procedure and both tables are
        /// created unconditionally, so callers invoke this only when SQLBackupV2 is absent. The
        /// statements run in order, so an exception stops the remaining ones and is only shown in a
        /// message box.
        /// </summary>
        private void CreateDatabase(SqlConnection conn)
        {
            try
            {
                //SQLBackupV2 databasesini oluşturur.
                string createSQLBackupDB = "IF NOT EXISTS (SELECT name FROM master.sys.databases WHERE name = N'SQLBackupV2') CREATE DATABASE [SQLBackupV2]";
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = createSQLBackupDB;
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                }
                //Databasein içine Procedure ve Table'ları ekler
                using (SqlConnection sqlBackupConnection = new SqlConnection(logFunctions.GetConnectionString()))
                {
                    // The procedure and tables are created through the connection string from
                    // logFunctions.GetConnectionString rather than on the caller's master
                    // connection.
                    sqlBackupConnection.Open();
                    using (SqlCommand cmd = sqlBackupConnection.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        // TaskUpdate marks the run row with the given run time and label 3, then
                        // inserts a new pending copy (taskType 0, label 2) whose run date is the
                        // old taskRunDate plus taskPeriod days. A row due at D with period 3
                        // yields a new row due at D+3 whatever @runTime is, so a late run does not
                        // shift later runs. Type 0 and label 2 match the rows btnYedekAyarKaydet
                        // inserts.
                        createSQLBackupDB =
                            "CREATE PROCEDURE [dbo].[TaskUpdate](" +
                            "   @taskid int," +
                            "   @runTime datetime " +
                            ")  " +
                            " AS  " +
                            " BEGIN" +
                            "   declare @taskName nvarchar(100), @taskDescription nvarchar(100), @taskDB nvarchar(100), @taskFiles nvarchar(max), @taskPeriod int, @taskRunDate datetime" +
                            "   update Tasks set taskLastRunDate = @runTime, taskLabel = 3 where taskid = @taskid;" +
                            "   select @taskName = taskName, @taskDescription = taskDescription, @taskDB = taskDB, @taskFiles = taskFiles, @taskRunDate = taskRunDate, @taskPeriod = taskPeriod from Tasks where taskid = @taskid" +
                            "   INSERT INTO Tasks(taskType, taskName, taskDescription, taskDB, taskFiles, taskRunDate, taskPeriod, taskLabel)" +
                            "   VALUES(0, @taskName, @taskDescription, @taskDB, @taskFiles, DATEADD(day, @taskPeriod, @taskRunDate), @taskPeriod, 2)" +
                            "   END";
                        cmd.CommandText = createSQLBackupDB;
                        cmd.ExecuteNonQuery();
                        // Logs uses an identity key; the daily mail report in
                        // backgroundWorker1_RunWorkerCompleted reads logId, logDate, logName and
                        // logDescription from this table.
                        createSQLBackupDB = "CREATE TABLE [dbo].[Logs](" +
                            "   [logId][int] IDENTITY(1, 1) NOT NULL," +
                            "   [logDate] [datetime] NULL,   [logName] [nvarchar](150) NULL,   [logDescription] [nvarchar](max) NULL,  " +
                            " [logErrorCode] [nvarchar](150) NULL,   [logErrorMsg] [nvarchar](max) NULL, CONSTRAINT[PK_Logs] PRIMARY KEY CLUSTERED  " +
                            "(  [logId] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                        cmd.CommandText = createSQLBackupDB;
                        cmd.ExecuteNonQuery();
                        // A null taskLastRunDate marks a Tasks row as pending; the timer, the
                        // duplicate cleanup and the mail check all select rows on that condition.
                        createSQLBackupDB = "CREATE TABLE [dbo].[Tasks](  [taskid][int] IDENTITY(1, 1) NOT NULL,  [taskType] [int] NULL,  [taskName] [nvarchar](100) NULL,  [taskDescription] [nvarchar](100) NULL,  " +
                            "[taskDB] [nvarchar](100) NULL,  [taskFiles] [nvarchar](max) NULL,  [taskRunDate] [datetime] NULL,  [taskPeriod] [int] NULL,  [taskLastRunDate] [datetime] NULL,  [taskNextRunDate] [datetime] NULL,  [taskLabel] [int] NULL, " +
                            "CONSTRAINT[PK_Tasks] PRIMARY KEY CLUSTERED  ( [taskid] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                        cmd.CommandText = createSQLBackupDB;
                        cmd.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// True after a successful connect in DBBaglan; the same button then disconnects instead of
        /// connecting.
        /// </summary>
        bool DBConnect = false;


        /// <summary>
        /// Toggles the connection. Connecting fills the database lists, ensures SQLBackupV2 exists,
        /// binds the scheduler, ticks every database that has a task, fills the grid and starts the
        /// timer. Disconnecting clears only the checklist and stops the timer.
        /// </summary>
        private void DBBaglan()
        {
            if (DBConnect == false)
            {
                try
                {
                    // The connected icon is set first; the catch block puts the disconnected icon
                    // back if any step fails.
                    btnDBListConnect.Image = Resources.network_connect_3;
                    // The master connection string is used so databases can be listed before
                    // SQLBackupV2 exists.
                    SqlConnection connection = new SqlConnection(logFunctions.GetMasterConnectionString());
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases", connection);
                    SqlDataReader odr = cmd.ExecuteReader();
                    while (odr.Read())
                    {
                        // Each name goes into both the checklist and the task database combo; the
                        // combo is what the existence check below searches.
                        chkDatabaseList.Items.Add(odr["name"].ToString());
                        cmbTaskDatabase.Properties.Items.Add(odr["name"].ToString());
                    }
                    // The reader is closed before the same connection runs further commands, since
                    // a SqlConnection allows one open reader at a time unless multiple active
                    // result sets are enabled.
                    odr.Close();
                    // A fresh server has no SQLBackupV2 database yet: it is made here with its procedure and tables.
                    if (!cmbTaskDatabase.Properties.Items.Contains("SQLBackupV2"))
                        CreateDatabase(connection);
                    // SchedulerUpdate's query starts with "use SQLBackupV2", which also switches
                    // this connection's current database.
                    SchedulerUpdate(connection);

                    // For each Tasks row, every checklist item with the same name as taskDB is
                    // ticked; several tasks on one database tick the same item again with no other
                    // effect.
                    SqlCommand cmd2 = new SqlCommand("use SQLBackupV2 select taskDB from Tasks", connection);
                    SqlDataReader odr2 = cmd2.ExecuteReader();
                    while (odr2.Read())
                    {
                        for (int i = 0; i < chkDatabaseList.Items.Count; i++)
                        {
                            if (odr2["taskDB"].ToString() == chkDatabaseList.Items[i].ToString())
                            {
                                chkDatabaseList.Items[i].CheckState = CheckState.Checked;
                            }
                        }
                    }
                    // The connection is closed before fillTaskGrid, which opens its own from
                    // logFunctions.GetConnectionString.
                    connection.Close();
                    fillTaskGrid();
                    // The timer runs only while connected; the catch block and the disconnect
                    // branch both turn it off.
                    timerController.Enabled = true;
                    timerController.Start();
                    DBConnect = true;
                }
                catch (Exception err)
                {
                    // DBConnect stays false on failure, so the next click tries to connect again.
                    MessageBox.Show("SQL Server Bağlantı Hatası!\n" + err.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DBConnect = false;
                    timerController.Enabled = false;
                    btnDBListConnect.Image = Resources.network_disconnect_31;
                }
            }
            else if (DBConnect == true)
            {
                // Only the checklist is cleared here; the database combo keeps its items.
                chkDatabaseList.Items.Clear();
                DBConnect = false;
                timerController.Enabled = false;
                timerController.Stop();
                btnDBListConnect.Image = Resources.network_disconnect_31;
            }
        }

        private void btnDBListConnect_Click(object sender, EventArgs e)
        {
            // GetAccountInfo runs after either direction of the toggle, so the FTP usage chart is
            // refreshed on every click.
            DBBaglan();
            GetAccountInfo();
        }
        /// <summary>
        /// Scheduler üzerindeki değerleri günceller
        /// </summary>
        public void SchedulerUpdate(SqlConnection SqlSetCon)
        {
            try
            {
                // Every Tasks column is loaded into a new DataTable that replaces the scheduler's
                // data source. Failures are written to the log only, so the scheduler keeps its
                // previous data.
                SqlDataAdapter SqlSetAdd = new SqlDataAdapter("use SQLBackupV2 SELECT * FROM Tasks", SqlSetCon);
                DataTable serverTable = new DataTable();
                SqlSetAdd.Fill(serverTable);
                schedulerStorage1.Appointments.DataSource = serverTable;
                schedulerStorage1.Appointments.Mappings.AppointmentId = "taskid";
                schedulerStorage1.Appointments.Mappings.Type = "taskType";
                schedulerStorage1.Appointments.Mappings.Description = "taskDescription";
                // Start and End both map to taskRunDate, so each task shows as a zero-length
                // appointment at its run time.
                schedulerStorage1.Appointments.Mappings.Start = "taskRunDate";
                schedulerStorage1.Appointments.Mappings.End = "taskRunDate";
                schedulerStorage1.Appointments.Mappings.Subject = "taskName";
                schedulerStorage1.Appointments.Mappings.Location = "taskDB";
                // taskLabel drives the appointment colour: 2 for pending rows inserted by the form
                // or TaskUpdate, 3 for rows TaskUpdate marked as run.
                schedulerStorage1.Appointments.Mappings.Label = "taskLabel";
            }
            catch (Exception err)
            {
                logFunctions.WriteLogSql(DateTime.Now, "SQL İşleme Hatası - 2", err.Message, err.ToString(), "", LogType.Hata);
            }
        }
        /// <summary>
        /// FTP'den boyut alır
        /// </summary>
        public long GetDirectorySizeFTP(string fullFilePath, string username, string password)
        {
            Session SessionDir = new Session();
            try
            {
                string[] FTPPath = fullFilePath.Split('/');
                long DirSize = 0;
                if (SessionDir.Opened == false)
                {
                    SessionOptions Options = new SessionOptions
                    {
                        Protocol = Protocol.Ftp,
                        HostName = FTPPath[2],
                        UserName = username,
                        Password = password,
                    };
                    SessionDir.Open(Options);
                }
                else { return 0; }
                RemoteDirectoryInfo Files = SessionDir.ListDirectory("\\" + FTPPath[3] + "\\" + FTPPath[4]);
                int i = 0;
                // Sizes of all listed entries are summed in bytes. The label shows the entry count
                // minus one in three digits: five entries end as "004".
                foreach (RemoteFileInfo File in Files.Files)
                {
                    i++;
                    DirSize += File.Length;
                    lblCountBackup.Text = (i - 1).ToString("000");
                }
                SessionDir.Close();
                return DirSize;
            }
            catch
            {
                // Any failure, including a bad path or failed login, returns 0 after closing an
                // opened session, so callers see zero used space rather than an error.
                if (SessionDir.Opened == true)
                {
                    SessionDir.Close();
                }
                return 0;
            }

        }
        /// <summary>
        /// FTP alan kullanımını grafiğe yazar
        /// </summary>
        private void GetAccountInfo()
        {
            // Bytes are turned into MB by dividing by 1024 twice: 3,145,728 bytes gives 3.0. The
            // free value is the quota minus the used value, floored at zero: with a quota of 100
            // and 120 used, point 0 becomes 0 and point 1 becomes 120.
            try
            {
                // Point 0 is the free part of the licensed quota and point 1 the used part, in MB.
                // The backup worker compares point 1 with LicenseKota.
                double used = GetDirectorySizeFTP(EncryptDecrypt.Decrypt(setSettings.Default.BackupLocation), EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationUserName), EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationPass)) / 1024.0 / 1024.0;
                DevExpress.XtraCharts.Series alan = chartControl1.Series["AlanKullanimi"];
                // BeginUpdate and EndUpdate wrap both value changes so the chart redraws once.
                alan.Points.BeginUpdate();
                alan.Points[0].Values[0] = Math.Max(0, Convert.ToDouble(EncryptDecrypt.Decrypt(setSettings.Default.LicenseKota)) - used);
                alan.Points[1].Values[0] = used;
                alan.Points.EndUpdate();
            }
            catch (Exception err)
            {
                // A failure, such as a LicenseKota value that does not parse as a number, is
                // logged with LogType.Normal.
                logFunctions.WriteLogSql(DateTime.Now, "Alan Bilgisi Alınamadı", err.Message, err.ToString(), "", LogType.Normal);
            }
        }
        /// <summary>
        /// Görev listesini doldurur
        /// </summary>
        private void fillTaskGrid()
        {
            try
            {
                // The adapter is given a connection string, so Fill opens and closes its own
                // connection. No "use" prefix is needed here, unlike the queries on the master
                // connection. taskFiles and the label columns are left out of the grid.
                SqlDataAdapter taskAdapter = new SqlDataAdapter("select taskid,taskName,taskDescription,taskDB,taskRunDate,taskPeriod,taskLastRunDate from Tasks", logFunctions.GetConnectionString());
                DataTable taskTable = new DataTable();
                taskAdapter.Fill(taskTable);
                gcTasks.DataSource = taskTable;
            }
            catch (Exception err)
            {
                logFunctions.WriteLogSql(DateTime.Now, "SQL İşleme Hatası - 4", err.Message, err.ToString(), "", LogType.Hata);
            }
        }
        #endregion
        #region LoadMethod
        private void frmMain_Load(object sender, EventArgs e)
        {

            // Both start-date editors default to today, and the scheduler view opens a week before
            // now so recent runs are visible.
            dateGunlukBaslangic.EditValue = DateTime.Today;
            dateHaftalikBaslangic.EditValue = DateTime.Today;
            schedulerControl1.Start = DateTime.Now.AddDays(-7);

            //Başlangıçta tetikleme
            if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.SQLOtoConnect)))
            {
                DBBaglan();
            }
            // The FTP usage and licence refresh start on background workers whether or not the
            // automatic connect ran.
            bwOpener.RunWorkerAsync();
            bwLicense.RunWorkerAsync();
        }
        #endregion
        #region YedekAyar
        private void btnSelectBackupFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // In folder mode the entry is stored as the folder path plus "\*.*";
            // btnRemoveBackupFile uses the "*" to skip size subtraction. The size box is reset to
            // "0", which drops the total of files added before.
            if (chkKlasor.Checked == true)
            {
                using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
                {
                    if (folderDlg.ShowDialog() == DialogResult.OK)
                    {
                        lstBackupFilesList.Items.Add(folderDlg.SelectedPath + "\\*.*");
                        txtBackupFileSize.Text = "0";
                    }
                }
            }
            else if (chkKlasor.Checked == false)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "Yedeklenecek Dosyalar";
                dialog.Multiselect = true;
                double fileSize = Convert.ToDouble(txtBackupFileSize.Text);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (String file in dialog.FileNames)
                    {
                        lstBackupFilesList.Items.Add(file);
                        // Length is a long, so the divisions are integer: a 1,572,864-byte file
                        // adds 1 MB and a 500 KB file adds 0.
                        fileSize += new FileInfo(file).Length / 1024 / 1024;
                    }
                    txtBackupFileSize.Text = fileSize.ToString();
                }
            }
        }
        /// <summary>
        /// Dosya Listesi Ekleme Butonu
        /// </summary>
        private void btnAddBackupFile_Click(object sender, EventArgs e)
        {
            // A path typed into btnSelectBackupFile is added directly, using floating division and
            // two decimals, so a 1,572,864-byte file adds 1.50. FileInfo.Length throws if the path
            // is not an existing file. With an empty box, the same multi-select dialog as
            // btnSelectBackupFile is used, with whole-MB truncation.
            if (btnSelectBackupFile.Text != "")
            {
                double fileSize = 0;
                lstBackupFilesList.Items.Add(btnSelectBackupFile.Text);
                fileSize += new FileInfo(btnSelectBackupFile.Text).Length;
                txtBackupFileSize.Text = (Convert.ToDouble(txtBackupFileSize.Text) + fileSize / 1024 / 1024).ToString("0.00");
            }
            else
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "Yedeklenecek Dosyalar";
                dialog.Multiselect = true;
                double fileSize = Convert.ToDouble(txtBackupFileSize.Text);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (String file in dialog.FileNames)
                    {
                        lstBackupFilesList.Items.Add(file);
                        fileSize += new FileInfo(file).Length / 1024 / 1024;
                    }
                    txtBackupFileSize.Text = fileSize.ToString();
                }
            }
        }
        /// <summary>
        /// Dosya Listesi Silme Butonu
        /// </summary>
        private void btnRemoveBackupFile_Click(object sender, EventArgs e)
        {
            double fileSize = Convert.ToDouble(txtBackupFileSize.Text);
            // Selected items are copied into a list first, because removing items from the list
            // box while enumerating its SelectedItems would change the collection being
            // enumerated.
            var selectedItems = lstBackupFilesList.SelectedItems.OfType<string>().ToList();
            foreach (var item in selectedItems)
            {
                // Folder entries contain "*" and never added a size, so they are removed without
                // subtracting anything. File sizes are subtracted as truncated whole MB, the same
                // amount the dialog paths add.
                if (!item.Contains("*"))
                    fileSize -= new FileInfo(item).Length / 1024 / 1024;
                lstBackupFilesList.Items.Remove(item);
            }
            txtBackupFileSize.Text = fileSize.ToString();
        }
        /// <summary>
        /// Yedekleme Tetikleyici RadioGroup İçin
        /// </summary>
        private void rdBackupPeriyot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the daily trigger and index 1 the weekly one; any other index leaves both
            // panels as they are.
            if (rdBackupPeriyot.SelectedIndex == 0)
            {
                backupPanelGunluk.Enabled = true;
                backupPanelHaftalik.Enabled = false;
            }
            else if (rdBackupPeriyot.SelectedIndex == 1)
            {
                backupPanelGunluk.Enabled = false;
                backupPanelHaftalik.Enabled = true;
            }
        }
        /// <summary>
        /// Yedekleme Tetikleyici Günlük Sonuç Yazısı İçin
        /// </summary>
        private void spGunlukPeriyot_EditValueChanged(object sender, EventArgs e)
        {
            // The summary is built from the editors' display text and is recomputed only when the
            // period value changes.
            lblGunlukSonuc.Text = "Sonuç: " + dateGunlukBaslangic.Text + " Tarihinden itibaren her " + spGunlukPeriyot.Text + " günde bir " + timeGunlukBaslangıc.Text + " saatinde otomatik olarak yedek oluştur.";
        }
        /// <summary>
        /// Yedekleme Tetikleyici Haftalık Sonuç Yazısı için
        /// </summary>
        private void lstHaftalikPeriyot_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            string info = "";

            // Each checked day's description is followed by ", ", so the joined text also ends
            // with a comma: Monday and Friday give "Monday, Friday, ".
            foreach (CheckedListBoxItem item in lstHaftalikPeriyot.CheckedItems)
            {
                info += item.Description + ", ";
            }
            lblHaftalikSonuc.Text = "Sonuç: " + dateHaftalikBaslangic.Text + " Tarihinden itibaren haftanın her " + info + " gününde \n" + timeHaftalikBaslangic.Text + " saatinde otomatik olarak yedek oluştur.";
        }

        /// <summary>
        /// Yedekleme Tetikleyici Kaydetme Butonu
        /// </summary>
        private void btnYedekAyarKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the daily selection (index 0) inserts a row; with another selection the
                // connection is opened and nothing is written.
                SqlConnection connection = new SqlConnection(logFunctions.GetConnectionString());
                connection.Open();
                if (rdBackupPeriyot.SelectedIndex == 0)
                {
                    SqlCommand taskSaveQuery = new SqlCommand("insert into Tasks(taskType,taskName,taskDescription,taskDB,taskFiles,taskRunDate,taskPeriod,taskLabel) values(0,@taskName,@taskDescription,@taskDB,@taskFiles,@taskRunDate,@taskPeriod,2)", connection);
                    taskSaveQuery.Parameters.AddWithValue("@taskName", txtTaskName.Text);
                    taskSaveQuery.Parameters.AddWithValue("@taskDescription", txtTaskDescription.Text);
                    taskSaveQuery.Parameters.AddWithValue("@taskDB", cmbTaskDatabase.Text);
                    // File entries are joined with '|' after each one, so the items "a" and "b"
                    // are stored as "a|b|".
                    string arrFile = "";
                    for (int i = 0; i < lstBackupFilesList.Items.Count; i++)
                    {
                        arrFile += lstBackupFilesList.Items[i].ToString() + "|";
                    }
                    taskSaveQuery.Parameters.AddWithValue("@taskFiles", arrFile);
                    // The run time joins the date part of dateGunlukBaslangic with the time part
                    // of timeGunlukBaslangıc, down to seconds.
                    DateTime runDate = new DateTime(dateGunlukBaslangic.DateTime.Year, dateGunlukBaslangic.DateTime.Month, dateGunlukBaslangic.DateTime.Day, timeGunlukBaslangıc.Time.Hour, timeGunlukBaslangıc.Time.Minute, timeGunlukBaslangıc.Time.Second);
                    taskSaveQuery.Parameters.AddWithValue("@taskRunDate", runDate);
                    // This integer becomes the day count that TaskUpdate adds with DATEADD when it
                    // creates the next run.
                    taskSaveQuery.Parameters.AddWithValue("@taskPeriod", Convert.ToInt32(spGunlukPeriyot.Text));
                    taskSaveQuery.ExecuteNonQuery();
                    // Each notification is gated by its own decrypted setting, which
                    // Convert.ToBoolean expects as "True" or "False".
                    if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.SaveLogAllNotification)) == true)
                    {
                        logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Görevi Kaydedildi", "", "", "", LogType.Normal);
                    }
                    if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.SendMailAllNotification)) == true)
                    {
                        sendMail.SendMail("SQLBackupV2 Yeni Görev", EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan) + "\nSQL Backup Yedekleme Görevi Oluşturuldu");
                    }
                    if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.ShowAllNotification)) == true)
                    {
                        MessageBox.Show("Görev Kaydedildi", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    YedekleTemizle();
                }
            }
            catch (Exception err)
            {
                // Save errors are logged with LogType.Normal and also shown to the user.
                logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Görevi Oluşturulamadı", err.Message, err.ToString(), "", LogType.Normal);
                MessageBox.Show("Görev Kaydetme Sırasında Hata Oluştu!\n" + err.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Kaydedilen görevin alanlarını temizler
        /// </summary>
        private void YedekleTemizle()
        {
            // The size box returns to "0" so the next file-size sums start from zero. Database,
            // dates and period keep their values for the next task.
            txtTaskName.Text = "";
            txtTaskDescription.Text = "";
            btnSelectBackupFile.Text = "";
            lstBackupFilesList.Items.Clear();
            txtBackupFileSize.Text = "0";
        }
        #endregion
        #region TimerTick
        /// <summary>
        /// Yedekleme işlemlerinin çalışmasını zamanına göre sağlar
        /// </summary>
        private void timerController_Tick(object sender, EventArgs e)
        {
            try
            {
                SqlConnection connection = new SqlConnection(logFunctions.GetConnectionString());
                connection.Open();
                string taskids = "";
                // Pending rows are grouped by run date, database and files, and the highest taskid
                // of each group is kept. If ids 7 and 9 share a group, 9 is kept.
                SqlCommand cmdIDDel = new SqlCommand("use SQLBackupV2 select MAX(t.taskid) as id from Tasks t where t.taskLastRunDate is null group by t.taskRunDate, t.taskDB, t.taskFiles", connection);
                SqlDataReader odrIDDel = cmdIDDel.ExecuteReader();
                while (odrIDDel.Read())
                {
                    taskids += odrIDDel["id"].ToString() + ",";
                }
                odrIDDel.Close();
                // "-1" closes the list so the trailing comma is absorbed and the list is never
                // empty: ids 4 and 9 give "(4,9,-1)", and none gives "(-1)", which matches no
                // identity value because taskid starts at 1.
                taskids = "(" + taskids + "-1)";
                // Removes every other pending row, so each group is left with one pending row
                // before the due check.
                SqlCommand cmdDel = new SqlCommand("use SQLBackupV2 delete from Tasks where taskLastRunDate is null and taskid not in " + taskids, connection);
                cmdDel.ExecuteNonQuery();
                SqlCommand cmd = new SqlCommand("use SQLBackupV2 select MAX(taskid) as taskid,taskRunDate,taskDB,taskFiles from Tasks where taskLastRunDate is null group by taskRunDate,taskDB,taskFiles", connection);
                SqlDataReader odr = cmd.ExecuteReader();
                while (odr.Read())
                {
                    // A row is due when its run time equals now to the second or is earlier than
                    // now truncated to seconds. A 10:00:00 run with now at 10:00:00.6 is due
                    // through the string match; a 09:59:59 run is due through the comparison.
                    if (Convert.ToDateTime(odr["taskRunDate"]).ToString("yyyy-MM-dd HH:mm:ss") == DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") || Convert.ToDateTime(odr["taskRunDate"]) < Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")))
                    {
                        string database = odr["taskDB"].ToString();
                        string tempLocation = Application.StartupPath + "\\File_Backup";
                        int id = Convert.ToInt32(odr["taskid"]);
                        string files = odr["taskFiles"].ToString();
                        // backgroundWorker1_DoWork reads this list by index in this order:
                        // temporary folder under the startup path, database name, task id, files
                        // string.
                        List<object> arg = new List<object>();
                        arg.Add(tempLocation);
                        arg.Add(database);
                        arg.Add(id);
                        arg.Add(files);
                        bwBackuper.RunWorkerAsync(arg);
                    }
                    // IsBusy becomes true as soon as RunWorkerAsync starts the worker, so at most
                    // one backup is started per tick; other due rows wait for later ticks after
                    // the timer restarts.
                    if (bwBackuper.IsBusy == true)
                    {
                        connection.Close();
                        break;
                    }
                }
                connection.Close();
            }
            catch (Exception err)
            {
                logFunctions.WriteLogSql(DateTime.Now, "SQL İşleme Hatası - 3", err.Message, err.ToString(), "", LogType.Hata);
            }
        }

        #endregion
        #region BackgroundWorker
        /// <summary>
        /// Zaman tetiklenmesi sonrası yedekleme gerçekleşir ve ftp'ye gönderilir
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
            // step records the last stage reached, so the catch log shows where the run failed: an
            // error while deleting a remote file is logged with "5".
            string step = "1";
            try
            {
                // The timer is stopped for the whole run so no new ticks start backups;
                // backgroundWorker1_RunWorkerCompleted restarts it in its finally block.
                timerController.Stop();
                List<object> arrayParametreci = e.Argument as List<object>;
                // When the licence check fails, only a log entry is written, and the completion
                // handler still runs.
                bool lState = LicenseFunction.LicenseState();
                step = "2";
                if (lState == true)
                {
                    // Each pass re-reads the used value that GetAccountInfo rewrote at the end of
                    // the previous pass. With a quota of 100 and 130 used, the oldest file is
                    // deleted and usage is recomputed, say to 110; another file is deleted, giving
                    // 95, and the loop ends. It also ends when the listing is empty.
                    while (Convert.ToDouble(chartControl1.Series["AlanKullanimi"].Points[1].Values[0]) > Convert.ToDouble(EncryptDecrypt.Decrypt(setSettings.Default.LicenseKota)))
                    {
                        string location = EncryptDecrypt.Decrypt(setSettings.Default.BackupLocation);
                        string username = EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationUserName);
                        string password = EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationPass);
                        step = "3";
                        var credentials = new NetworkCredential(username, password);
                        // Each listed name costs one more FTP request for its timestamp. ToList
                        // runs all of them before sorting, and ascending order puts the oldest
                        // file first. FirstOrDefault gives null when the folder lists nothing.
                        var firstDirectory = ListDirectory(location, credentials)
                            .Select(fileName => new
                            {
                                FileName = fileName,
                                LastModified = GetLastModified(location + "/" + fileName, credentials)
                            })
                            .ToList()
                            .OrderBy(x => x.LastModified)
                            .FirstOrDefault();
                        step = "4";
                        if (firstDirectory == null)
                            break;
                        FtpWebRequest requestDeleteFtp = (FtpWebRequest)WebRequest.Create(location + "/" + firstDirectory.FileName);
                        requestDeleteFtp.Method = WebRequestMethods.Ftp.DeleteFile;
                        requestDeleteFtp.Credentials = credentials;
                        // FtpWebRequest.Timeout is in milliseconds, so 60000000 is about 16.7
                        // hours.
                        requestDeleteFtp.Timeout = 60000000;
                        FtpWebResponse response = (FtpWebResponse)requestDeleteFtp.GetResponse();
                        step = "5";
                        logFunctions.WriteLogSql(DateTime.Now, "Yedek Silindi", "Alan Dolduğu İçin Yedek Dosyası Silindi", firstDirectory.FileName, "", LogType.Normal);
                        // The licence info is refreshed before the usage is recomputed, since
                        // GetAccountInfo derives the free space from the LicenseKota setting.
                        LicenseFunction.LicenseInfo();
                        step = "6";
                        GetAccountInfo();

                    }
                    logFunctions.WriteLogSql(DateTime.Now, "Transfer Durum", "Transfer başlatıldı", "", "", LogType.Normal);
                    // The progress control prgDurum is passed along with the four task values
                    // unpacked from the argument list.
                    CreateBackupFile.createBaktoZip(arrayParametreci[0].ToString(), arrayParametreci[1].ToString(), Convert.ToInt32(arrayParametreci[2]), arrayParametreci[3].ToString(), prgDurum);
                    logFunctions.WriteLogSql(DateTime.Now, "Transfer Durum", "Transfer bitti", "", "", LogType.Normal);
                }
                else if (lState == false)
                {
                    logFunctions.WriteLogSql(DateTime.Now, "Lisans Hatası", "Lisansınızın Süresi Dolmuş veya Aktifleştirilemedi", "", "", LogType.Hata);
                }
            }
            catch (Exception err)
            {
                logFunctions.WriteLogSql(DateTime.Now, "SQL İşleme Hatası 6", "Yedek Çalıştırıcısında Hata Oluştu " + step, err.Message, "", LogType.Hata);
            }
        }

        /// <summary>
        /// The method is an iterator, so no request is sent until enumeration starts, and the
        /// response stays open until enumeration ends. The listing returns one name per line,
        /// relative to the folder, which is why the caller prepends location and "/".
        /// </summary>
        public static IEnumerable<string> ListDirectory(string uri, NetworkCredential credentials)
        {
            var request = WebRequest.Create(uri);
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.Credentials = credentials;
            using (var response = (FtpWebResponse)request.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    using (var reader = new StreamReader(stream, true))
                    {
                        while (!reader.EndOfStream)
                        {
                            yield return reader.ReadLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One timestamp request per file; the server's reply is returned through
        /// FtpWebResponse.LastModified.
        /// </summary>
        public static DateTime GetLastModified(string fileUri, NetworkCredential credentials)
        {
            var request = WebRequest.Create(fileUri);
            request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
            request.Credentials = credentials;
            using (var response = (FtpWebResponse)request.GetResponse())
            {
                return response.LastModified;
            }

        }
        /// <summary>
        /// Yedekleme işlemi bittikten sonra çalışır
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The licence worker is restarted after each backup unless it is already running,
            // because RunWorkerAsync throws on a busy worker.
            if (!bwLicense.IsBusy)
            {
                bwLicense.RunWorkerAsync();
            }
            try
            {
                SqlConnection SqlUpdateCon = new SqlConnection(logFunctions.GetConnectionString());
                SqlUpdateCon.Open();
                SchedulerUpdate(SqlUpdateCon);
                fillTaskGrid();
                // Pending rows due before tomorrow's midnight are counted; the date-only string of
                // tomorrow parses back as midnight. A pending task later today counts 1 and
                // suppresses the report; when only tomorrow's copies remain, the count is 0 and
                // the day's report is sent.
                SqlCommand commandMailCheck = new SqlCommand("select taskRunDate from Tasks where taskLastRunDate is null", SqlUpdateCon);
                SqlDataReader rdMailCheck = commandMailCheck.ExecuteReader();
                int mailSendCount = 0;
                while (rdMailCheck.Read())
                {
                    if(Convert.ToDateTime(rdMailCheck["taskRunDate"]) < Convert.ToDateTime(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd")))
                    {
                        mailSendCount++;
                    }
                }
                if(mailSendCount == 0)
                {
                    // The reader is closed before the adapter runs a second command on the same
                    // connection.
                    rdMailCheck.Close();
                    SqlCommand commandLogMail = new SqlCommand("select logId,logDate,logName,logDescription from Logs where logDate>@logDate", SqlUpdateCon);
                    // Only logs dated after today's midnight go into the report.
                    commandLogMail.Parameters.AddWithValue("@logDate", DateTime.Today);
                    SqlDataAdapter sqlLogMailAdd = new SqlDataAdapter(commandLogMail);
                    DataTable LogmailTable = new DataTable();
                    sqlLogMailAdd.Fill(LogmailTable);
                    // The header has four cells in the same order as the four selected columns;
                    // the loops below write every column of every row, so cells line up with the
                    // header.
                    string logsHTML =
                        "<h3>SQLBackupV2 " + DateTime.Now.ToShortDateString() + 
                        " Tarihli Yedekleme Raporu</h3>" + 
                        "<p><strong>Firma Unvanı:</strong> " + EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan) + 
                        "</p>" + "<br>" + 
                        "<strong>Rapor Tarihi:</strong> " + DateTime.Now.ToString() +
                        "<p> </p>" + 
                        "<table style='float: left;' border='1' cellspacing='0' cellpadding='5'>" + 
                        "<tbody>" + 
                        "<tr>" + 
                        "<td><strong>ID</strong></td>" + 
                        "<td><strong>TARİH</strong></td>" + 
                        "<td><strong>İSİM</strong></td>" + 
                        "<td><strong>AÇIKLAMA</strong></td>" + 
                        "</tr>";
                    for (int i = 0; i < LogmailTable.Rows.Count; i++)
                    {
                        logsHTML = logsHTML + "<tr>";
                        for (int j = 0; j < LogmailTable.Columns.Count; j++)
                        {
                            logsHTML = logsHTML + "<td>" + LogmailTable.Rows[i][j].ToString() + "</td>";
                        }
                        logsHTML = logsHTML + "</tr>";
                    }
                    logsHTML = logsHTML + "</tbody>";
                    logsHTML = logsHTML + "</table>";
                    // The subject is the decrypted firm title followed by the current date and
                    // time.
                    sendMail.SendMail(EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan) + " " + DateTime.Now.ToString(), logsHTML);
                }
                SqlUpdateCon.Close();
            }
            catch (Exception err)
            {
                logFunctions.WriteLogSql(DateTime.Now, "SQL İşleme Hatası 7", err.Message, err.ToString(), "", LogType.Hata);
            }
            finally
            {
                // The timer restarts whatever happened above, pairing with the Stop at the start
                // of backgroundWorker1_DoWork.
                timerController.Start();
            }
        }
        /// <summary>
        /// Açılışta FTP alan bilgisini alır
        /// </summary>
        private void bwOpener_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs the FTP listing off the UI thread at startup so a slow or unreachable server
            // does not hold up the form.
            GetAccountInfo();
        }
        /// <summary>
        /// Makine lisans sunucusunda kayıtlı değilse kaydeder, sonra lisans başlangıç, bitiş ve kota bilgilerini yeniler.
        /// The licence calls share one connection, so they all run here, one after another.
        /// </summary>
        private void bwLicense_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Started at load and after each backup; the completion handler checks IsBusy before
            // starting it again.
            if (LicenseFunction.LicenseKontrol() == false)
            {
                LicenseFunction.LicenseRegister();
            }
            LicenseFunction.LicenseInfo();
        }
        #endregion
    }

}
