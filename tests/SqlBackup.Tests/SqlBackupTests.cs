/*
 * Drives SqlBackupV2's main form by invoking its private handlers through reflection and reading
 * or setting its designer fields, against the servers shared by the collection. Dialogs that the
 * handlers open are answered by Ui.Answering, whose returned captions show which outcome was
 * reported. xunit builds a new instance, and so a new frmMain, for each test, while the
 * SQLBackupV2 database, the FTP folder and setSettings.Default are shared. That is why tests give
 * tasks unique names, delete what they create and restore changed settings. Connect has to run
 * before tasks are saved, since it creates the database and its Tasks table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using SqlBackupV2;
using Xunit;

namespace SqlBackup.Tests
{
    /// <summary>The jobs of SqlBackupV2, each through frmMain's own handlers or the classes they call.</summary>
    [Collection("servers")]
    public class SqlBackupTests : IDisposable
    {
        readonly Servers servers;
        readonly frmMain form = new frmMain();

        /// <summary>
        /// servers comes from the collection fixture and is the same object in every test.
        /// </summary>
        public SqlBackupTests(Servers servers) { this.servers = servers; }

        public void Dispose() => form.Dispose();

        /// <summary>The form's workers report back to its thread, as in the program (else xunit waits for them).</summary>
        static void FormsContext() => SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

        /// <summary>The connect button: lists the databases and, on a fresh server, creates SQLBackupV2.</summary>
        void Connect() => form.Call("btnDBListConnect_Click", null, EventArgs.Empty);

        /// <summary>Fills the task page and presses save; returns the new task's id.</summary>
        int SaveDailyTask(string name, DateTime runDate, string files = "")
        {
            form.Field<TextEdit>("txtTaskName").Text = name;
            form.Field<ComboBoxEdit>("cmbTaskDatabase").Text = "Musteri";
            foreach (string file in files.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                form.Field<ListBoxControl>("lstBackupFilesList").Items.Add(file);
            // The date editor gets the date part and the time editor the full DateTime; together
            // they set the task's first run.
            form.Field<DateEdit>("dateGunlukBaslangic").EditValue = runDate.Date;
            form.Field<TimeEdit>("timeGunlukBaslangıc").EditValue = runDate;
            // Saving must open exactly one dialog, captioned "Başarılı"; an error dialog or any
            // extra dialog fails here.
            Assert.Equal(new[] { "Başarılı" }, Ui.Answering(() => form.Call("btnYedekAyarKaydet_Click", null, EventArgs.Empty)));
            // The task id is looked up by name, so the name must be unique among saved tasks; if
            // the save wrote nothing, Rows[0] throws.
            return Convert.ToInt32(servers.Sql("select taskid from Tasks where taskName = @name", "SQLBackupV2", new SqlParameter("@name", name)).Rows[0][0]);
        }

        [Fact]
        public void ConnectListsTheDatabasesAndTheFtpUsage()
        {
            // Leftover files from other tests would change the usage and the count checked below.
            foreach (string old in Directory.GetFiles(servers.FtpDir)) File.Delete(old);
            File.WriteAllBytes(Path.Combine(servers.FtpDir, "a.zip"), new byte[3 * 1024 * 1024]);
            File.WriteAllBytes(Path.Combine(servers.FtpDir, "b.zip"), new byte[1024 * 1024]);
            // The quota setting is stored encrypted like the others.
            setSettings.Default.LicenseKota = EncryptDecrypt.Encrypt("1024");
            Connect();
            var names = form.Field<CheckedListBoxControl>("chkDatabaseList").Items.Cast<object>().Select(i => i.ToString()).ToList();
            Assert.Contains("Musteri", names);
            Assert.True(form.Field<ComboBoxEdit>("cmbTaskDatabase").Properties.Items.Contains("Musteri"));
            // the program's own database and its Tasks table now exist
            Assert.Equal(0, servers.Sql("select taskid from Tasks where taskid < 0", "SQLBackupV2").Rows.Count);
            var points = form.Field<DevExpress.XtraCharts.ChartControl>("chartControl1").Series["AlanKullanimi"].Points;
            // The files take 3 + 1 = 4 MiB, so the used point is 4 and the free point is 1024 - 4
            // = 1020.
            Assert.Equal(4.0, points[1].Values[0]);
            Assert.Equal(1020.0, points[0].Values[0]);
            // Two files on the FTP folder, shown padded to three digits.
            Assert.Equal("002", form.Field<LabelControl>("lblCountBackup").Text);
        }

        [Fact]
        public void FileListAddsFilesAndAFolderAndKeepsTheTotal()
        {
            string folder = Path.Combine(servers.Dir, "belgeler");
            Directory.CreateDirectory(folder);
            string one = Path.Combine(folder, "bir.dat"), two = Path.Combine(folder, "iki.dat");
            File.WriteAllBytes(one, new byte[1024 * 1024]);
            File.WriteAllBytes(two, new byte[2 * 1024 * 1024]);
            var list = form.Field<ListBoxControl>("lstBackupFilesList");
            var total = form.Field<TextEdit>("txtBackupFileSize");

            // With the folder box checked, the select button opens a folder dialog, which
            // Answering walks to folder before pressing OK. The folder is listed as folder +
            // "\*.*".
            form.Field<CheckEdit>("chkKlasor").Checked = true;
            Ui.Answering(() => form.Call("btnSelectBackupFile_ButtonClick", null, null), folder);
            Assert.Equal(folder + "\\*.*", list.Items[0]);
            foreach (string file in new[] { one, two })
            {
                form.Field<ButtonEdit>("btnSelectBackupFile").Text = file;
                // Each add puts the file's size in MiB onto the total: 1 + 2 = 3.
                form.Call("btnAddBackupFile_Click", null, EventArgs.Empty);
            }
            Assert.Equal(3.0, Convert.ToDouble(total.Text));
            list.SelectedItem = one;
            // Removing the 1 MiB file takes it off the total: 3 - 1 = 2.
            form.Call("btnRemoveBackupFile_Click", null, EventArgs.Empty);
            Assert.Equal(new object[] { folder + "\\*.*", two }, list.Items.Cast<object>());
            Assert.Equal(2.0, Convert.ToDouble(total.Text));
            // a folder entry has no size of its own to take off
            list.SelectedItem = folder + "\\*.*";
            form.Call("btnRemoveBackupFile_Click", null, EventArgs.Empty);
            Assert.Equal(new object[] { two }, list.Items.Cast<object>());
            Assert.Equal(2.0, Convert.ToDouble(total.Text));
        }

        [Fact]
        public void SavedDailyTaskAppearsInTheSchedulerAndTheGrid()
        {
            // The first connect creates SQLBackupV2 and its Tasks table if they are missing.
            Connect();
            // A random suffix keeps the name unique for the lookup in SaveDailyTask.
            string name = "Gunluk " + Guid.NewGuid().ToString("N").Substring(0, 8);
            SaveDailyTask(name, DateTime.Today.AddDays(1).AddHours(2));
            // A successful save clears the task page.
            Assert.Equal("", form.Field<TextEdit>("txtTaskName").Text);
            // the next connect shows it
            Connect();
            Connect();
            var appointments = (DataTable)form.Field<DevExpress.XtraScheduler.SchedulerStorage>("schedulerStorage1").Appointments.DataSource;
            // The run date must come back exactly: tomorrow at 02:00.
            Assert.Contains(appointments.Rows.Cast<DataRow>(), r => (string)r["taskName"] == name && (DateTime)r["taskRunDate"] == DateTime.Today.AddDays(1).AddHours(2));
            Assert.Contains(((DataTable)form.Field<DevExpress.XtraGrid.GridControl>("gcTasks").DataSource).Rows.Cast<DataRow>(), r => (string)r["taskName"] == name);
        }

        [Fact]
        public void ScheduledRunIsRefusedByTheLicenceCheck()
        {
            // With this context, bwBackuper's RunWorkerCompleted is posted back to this thread,
            // and the DoEvents loop below pumps it.
            FormsContext();
            Connect();
            string refusals = "select logId from Logs where logName = 'Lisans Hatası'";
            // Counting before the run makes the check independent of refusals logged by earlier
            // tests.
            int before = servers.Sql(refusals, "SQLBackupV2").Rows.Count;
            // A run date of today at midnight is not in the future when the tick checks the tasks.
            int id = SaveDailyTask("Lisans " + Guid.NewGuid().ToString("N").Substring(0, 8), DateTime.Today);

            bool done = false;
            // The handler is attached before the tick starts the worker, so its completion cannot
            // be missed.
            form.Field<BackgroundWorker>("bwBackuper").RunWorkerCompleted += (s, e) => done = true;
            form.Call("timerController_Tick", null, EventArgs.Empty);
            // This loop has no time limit; it ends only when the worker reports completion.
            while (!done) { Application.DoEvents(); Thread.Sleep(50); }

            // Exactly one new licence refusal is logged for this tick.
            Assert.Equal(before + 1, servers.Sql(refusals, "SQLBackupV2").Rows.Count);
            // The refused task keeps a null taskLastRunDate, so it is not marked as run.
            Assert.Equal(DBNull.Value, servers.Sql("select taskLastRunDate from Tasks where taskid = @id", "SQLBackupV2", new SqlParameter("@id", id)).Rows[0][0]);
            // Deleting the task keeps it from showing up as due in later tests.
            servers.Sql("delete from Tasks where taskid = @id", "SQLBackupV2", new SqlParameter("@id", id));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BackupZipsTheDatabaseAndFilesUploadsAndMarksTheTaskRun(bool crypt)
        {
            Connect();
            string file = Path.Combine(servers.Dir, "not.txt");
            File.WriteAllText(file, "yedeklenecek");
            DateTime runDate = DateTime.Today.AddDays(1).AddHours(3);
            // The file list is '|'-terminated, the same form that createBaktoZip receives below.
            int id = SaveDailyTask("Yedek " + crypt, runDate, file + "|");
            // Old zips of this database are removed so Single below finds only this run's archive.
            foreach (string old in Directory.GetFiles(servers.FtpDir, "Musteri_*.zip")) File.Delete(old);

            // bool.ToString gives "True" or "False", stored encrypted like every setting.
            setSettings.Default.CryptBackupFile = EncryptDecrypt.Encrypt(crypt.ToString());
            try { CreateBackupFile.createBaktoZip(Path.Combine(servers.Dir, "File_Backup"), "Musteri", id, file + "|", null); }
            finally { setSettings.Default.CryptBackupFile = EncryptDecrypt.Encrypt("False"); }

            // Single throws when the upload produced no archive or more than one.
            using (var zip = new ZipFile(Directory.GetFiles(servers.FtpDir, "Musteri_*.zip").Single()))
            {
                zip.Password = crypt ? "Yedek123" : null;
                Assert.Equal(new[] { "Musteri.bak", "not.txt" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
                // Every entry is encrypted exactly when crypt is true.
                Assert.All(zip.Cast<ZipEntry>(), e => Assert.Equal(crypt, e.IsCrypted));
                Assert.True(zip.GetEntry("Musteri.bak").Size > 0);
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("not.txt"))))
                    Assert.Equal("yedeklenecek", reader.ReadToEnd());
            }
            // Ordered by taskid: row 0 is the saved task and row 1 the one the run added after it.
            DataTable runs = servers.Sql("select taskLabel, taskRunDate, taskLastRunDate from Tasks where taskName = @name order by taskid", "SQLBackupV2", new SqlParameter("@name", "Yedek " + crypt));
            // The run sets the saved task's label to 3 and fills in its last run date.
            Assert.Equal(3, runs.Rows[0]["taskLabel"]);
            Assert.NotEqual(DBNull.Value, runs.Rows[0]["taskLastRunDate"]);
            // The daily task's next run is one day later: tomorrow at 03:00 becomes the day after
            // at 03:00.
            Assert.Equal(runDate.AddDays(1), runs.Rows[1]["taskRunDate"]);
            // Removes both rows so the next InlineData case and other tests start without them.
            servers.Sql("delete from Tasks where taskName = @name", "SQLBackupV2", new SqlParameter("@name", "Yedek " + crypt));
        }

        [Fact]
        public void ZipOfAFolderWithALockedFileStaysReadable()
        {
            string folder = Path.Combine(servers.Dir, "kilit"), locked = Path.Combine(folder, "kilitli.txt"), zipPath = Path.Combine(servers.Dir, "kilit.zip");
            Directory.CreateDirectory(folder);
            File.WriteAllText(locked, "kullanımda");
            // FileShare.None keeps the file unreadable to anyone else while CreateZip runs.
            using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                ZipHelp.CreateZip(zipPath, folder);
            using (var zip = new ZipFile(zipPath))
            {
                // TestArchive(true) reads every entry and checks its CRC, so a half-written entry
                // for the locked file would fail here.
                Assert.True(zip.TestArchive(true));
                Assert.Null(zip.GetEntry("kilitli.txt"));
            }
        }

        [Fact]
        public void ServerPickedFromTheListIsUsedByTheConnections()
        {
            // The chosen server is written to the shared settings, so the old value is put back in
            // finally.
            string saved = setSettings.Default.SQLServerName;
            try
            {
                using (var pick = new frmSelectList())
                {
                    // The form is shown first so its handle and grid exist before data is bound.
                    pick.Show();
                    pick.formTitle = "Veritabanı Seç";
                    var list = new DataTable();
                    list.Columns.Add("ServerName");
                    list.Columns.Add("InstanceName");
                    list.Rows.Add("DBHOST", "SQLEXPRESS");
                    pick.Field<DevExpress.XtraGrid.GridControl>("gcList").DataSource = list;
                    // DoEvents lets the grid bind the table and focus its only row before the
                    // double-click reads it.
                    Application.DoEvents();
                    pick.Call("gcList_DoubleClick", null, EventArgs.Empty);
                }
                // ServerName and InstanceName are joined with a backslash and quoted in the master
                // connection string.
                Assert.StartsWith("Server='DBHOST\\SQLEXPRESS';", logFunctions.GetMasterConnectionString());
            }
            finally { setSettings.Default.SQLServerName = saved; }
        }

        [Fact]
        public void TestMailAndTestFtpButtonsReportTheirResult()
        {
            Assert.Equal(new[] { "Başarılı" }, Ui.Answering(() => form.Call("btnSendTestMail_Click", null, EventArgs.Empty)));
            // Mails contains every mail the sink has received, so this subject may also come from
            // an earlier run within the same fixture.
            Assert.Contains("Subject: SQLBackupV2 Test Mail", servers.Mails);

            // The text box takes the plain location, so the stored setting is decrypted first.
            form.Field<TextEdit>("txtBackupLocation").Text = EncryptDecrypt.Decrypt(setSettings.Default.BackupLocation);
            form.Field<TextEdit>("txtBackupLocationUserName").Text = "yedek";
            form.Field<TextEdit>("txtBackupLocationPass").Text = "yanlış";
            // With a wrong password the FTP test reports "Hata" and uploads nothing.
            Assert.Equal(new[] { "Hata" }, Ui.Answering(() => form.Call("btnSendTestFile_Click", null, EventArgs.Empty)));
            Assert.False(File.Exists(Path.Combine(servers.FtpDir, "TestFile.txt")));
            form.Field<TextEdit>("txtBackupLocationPass").Text = "yedek123";
            Assert.Equal(new[] { "Başarılı" }, Ui.Answering(() => form.Call("btnSendTestFile_Click", null, EventArgs.Empty)));
            // The correct credentials upload TestFile.txt into the folder that BackupLocation
            // points to.
            Assert.True(File.Exists(Path.Combine(servers.FtpDir, "TestFile.txt")));
        }

        [Fact]
        public void DailyReportMailListsTodaysLogs()
        {
            FormsContext();
            Connect();
            servers.Sql("delete from Tasks where taskLastRunDate is null", "SQLBackupV2");
            string title = "Rapor " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A log row dated now with a unique title, which must appear in today's report.
            logFunctions.WriteLogSql(DateTime.Now, title, "günlük rapor denemesi", "", "", LogType.Normal);

            // Invoking the completion handler directly, with null arguments, sends the daily
            // report without running a worker.
            form.Call("backgroundWorker1_RunWorkerCompleted", null, null);

            string mails = servers.Mails;
            Assert.Contains("Yedekleme Raporu", mails);
            // The log title appears as a cell of an HTML table in the decoded mail body.
            Assert.Contains("<td>" + title + "</td>", mails);
        }
    }
}
