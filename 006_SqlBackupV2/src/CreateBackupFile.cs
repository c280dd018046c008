using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace SqlBackupV2
{
    class CreateBackupFile
    {
        /// <summary>
        /// Backs up the task's database into a new folder under tempLocation, copies the task's
        /// '|'-separated files beside it (a folder entry ends in "\*.*"), zips that folder, uploads
        /// the zip to the FTP store and marks the task as run through TaskUpdate, which also adds
        /// its next run. Each step is logged; an error reaches the caller, the backup worker.
        /// </summary>
        public static void createBaktoZip(string tempLocation, string database, int taskId, string files, ProgressBar prgDurum)
        {
            string folder = Path.Combine(tempLocation.Replace('\\', Path.DirectorySeparatorChar), database + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            Directory.CreateDirectory(folder);
            using (SqlConnection connection = new SqlConnection(logFunctions.GetConnectionString()))
            {
                connection.Open();
                SqlCommand cmdBackup = new SqlCommand("BACKUP DATABASE @database TO DISK = @disk", connection);
                cmdBackup.Parameters.AddWithValue("@database", database);
                cmdBackup.Parameters.AddWithValue("@disk", Path.Combine(folder, database + ".bak"));
                // A large database takes longer than the default 30 seconds.
                cmdBackup.CommandTimeout = 0;
                cmdBackup.ExecuteNonQuery();
                logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Durum", "Veritabanı yedeği alındı: " + database, "", "", LogType.Normal);

                foreach (string file in files.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (file.EndsWith("*.*"))
                        CopyFolder(file.Substring(0, file.Length - 4), Path.Combine(folder, Path.GetFileName(file.Substring(0, file.Length - 4))));
                    else
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                }
                logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Durum", "Dosyalar kopyalandı", "", "", LogType.Normal);

                ZipHelp.CreateZip(folder + ".zip", folder);
                logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Durum", "Yedek sıkıştırıldı: " + Path.GetFileName(folder) + ".zip", "", "", LogType.Normal);
                uploadFTP.uploadBackup(Path.GetFileName(folder) + ".zip", folder + ".zip", prgDurum);

                SqlCommand cmdTask = new SqlCommand("TaskUpdate", connection);
                cmdTask.CommandType = CommandType.StoredProcedure;
                cmdTask.Parameters.AddWithValue("@taskid", taskId);
                cmdTask.Parameters.AddWithValue("@runTime", DateTime.Now);
                cmdTask.ExecuteNonQuery();
                logFunctions.WriteLogSql(DateTime.Now, "Yedekleme Durum", "Görev tamamlandı", "", "", LogType.Normal);
            }
            Directory.Delete(folder, true);
            File.Delete(folder + ".zip");
        }

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }
    }
}
