/*
 * Writes log entries either as lines in a text file or as rows in the Logs table of the
 * SQLBackupV2 database, and builds the connection strings that these methods use. The folder
 * check, file check, file creation and WriteLog all build the same path from the decrypted
 * LogLocation and logFileNumber settings, so they have to stay in step. WriteLogSql opens its own
 * connection on each call and also forwards LogType.Hata entries to LicenseFunction.LogKaydet.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace SqlBackupV2
{
    class logFunctions
    {
        #region Log Klasör Kontrol
        public static bool LogFolderControl()
        {
            if (Directory.Exists(EncryptDecrypt.Decrypt(setSettings.Default.LogLocation)))
            {
                return true;
            }
            else
                return false;
        }
        #endregion
        #region Log Dosya Kontrol
        public static bool logFileControl()
        {
            // With LogLocation "C:\Logs" and logFileNumber "3" the checked path is
            // "C:\Logs\LogFile3.log".
            if (File.Exists(EncryptDecrypt.Decrypt(setSettings.Default.LogLocation) + "\\LogFile" + 
                EncryptDecrypt.Decrypt(setSettings.Default.logFileNumber) + ".log"))
            {
                return true;
            }
            else
                return false;
        }
        #endregion
        #region Log Oluştur
        public static void createLogFile()
        {

            // File.Create truncates an existing file and returns an open stream, which is closed
            // at once so that WriteLog can open the file later.
            File.Create(EncryptDecrypt.Decrypt(setSettings.Default.LogLocation) +"\\LogFile" + EncryptDecrypt.Decrypt(setSettings.Default.logFileNumber) + ".log").Close();
        }
        #endregion
        #region Log Txt Yaz
        public static void WriteLog(DateTime date, string desc)
        {
            string filename;
            FileStream fs;
            StreamWriter sw;
           
            filename = EncryptDecrypt.Decrypt(setSettings.Default.LogLocation) + "\\LogFile" + EncryptDecrypt.Decrypt(setSettings.Default.logFileNumber) + ".log";
            // Append mode creates the file when it is missing but not the folder, so a missing
            // LogLocation folder makes this throw to the caller.
            fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
            sw = new StreamWriter(fs);
            // Each line is the date in the current culture's default format, a semicolon, then the
            // description.
            sw.WriteLine(date.ToString() + ";" + desc);
            sw.Flush(); sw.Close();
            fs.Close();
        }
        #endregion
        #region Master Bağlantı
        public static string GetMasterConnectionString()
        {
            // SQLType is compared as text: only "1" uses Windows authentication, and any other
            // value, including an empty one, uses the stored SQL login.
            if (setSettings.Default.SQLType == "1")
            {
                // No Database key is given, so the connection opens in the login's default
                // database.
                return "Server='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLServerName) + "';Trusted_Connection=True";
            }
            else
                return "Server='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLServerName) +
                    "';user Id='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLUserName) + "';password='" +
                    EncryptDecrypt.Decrypt(setSettings.Default.SQLPassword) + "'";
        }
        #endregion
        #region Normal Bağlantı
        public static string GetConnectionString()
        {
            if (setSettings.Default.SQLType == "1")
            {
                return "Server='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLServerName) + 
                    "';Database='SQLBackupV2';Trusted_Connection=True";
            }
            else
                return "Server='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLServerName) + 
                    "';Database='SQLBackupV2';user Id='" + EncryptDecrypt.Decrypt(setSettings.Default.SQLUserName) + "';password='" +
                    EncryptDecrypt.Decrypt(setSettings.Default.SQLPassword) + "'";
        }
        #endregion
        #region Log SQL
        /// <summary>
        /// Parameters are stored as given: in LicenseFunction, callers pass ex.Message as logDesc
        /// and ex.ToString() as logErrorMsg.
        /// </summary>
        public static void WriteLogSql(DateTime logDate,string logName,string logDesc,string logErrorMsg,string logErrorCode,LogType logtipi)
        {
            try
            {
                SqlConnection con = new SqlConnection(GetConnectionString());
                con.Open();
                SqlCommand cmd = new SqlCommand("insert into Logs(logDate,logName,logDescription,logErrorCode,logErrorMsg) values(@logDate,@logName,@logDescription,@logErrorCode,@logErrorMsg)",con);
                cmd.Parameters.AddWithValue("@logDate", logDate);
                cmd.Parameters.AddWithValue("@logName", logName);
                cmd.Parameters.AddWithValue("@logDescription", logDesc);
                cmd.Parameters.AddWithValue("@logErrorCode", logErrorCode);
                cmd.Parameters.AddWithValue("@logErrorMsg", logErrorMsg);
                cmd.ExecuteNonQuery();
                con.Close();
                // Forwarding runs only after the local insert succeeds, and every exception is
                // dropped, so logging never throws to its caller.
                if(logtipi==LogType.Hata)
                {
                    LicenseFunction.LogKaydet(logErrorCode, logErrorMsg);
                }
            }
            catch (Exception ex)
            { }
        }
        #endregion
    }
}
