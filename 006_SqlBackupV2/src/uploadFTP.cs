/*
 * Sends files to an FTP location. uploadBackup takes the target URL and credentials from decrypted
 * settings, streams a local file up, and logs success only when the server answers ClosingData;
 * any other status or exception is logged as Hata. uploadTest checks a caller-supplied location
 * and credentials by uploading an empty file and reports the outcome as a string.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace SqlBackupV2
{
    class uploadFTP
    {
        public static void uploadBackup(string Filename, string FileLocation, ProgressBar prgDurum = null)
        {
            try
            {           

                FtpWebRequest target = (FtpWebRequest)WebRequest.Create(EncryptDecrypt.Decrypt(setSettings.Default.BackupLocation)+"/" + Filename);
                target.Method = WebRequestMethods.Ftp.UploadFile;
                // FtpWebRequest.Timeout is in milliseconds, so this allows about 2.8 hours for
                // large backups.
                target.Timeout = 10000000;
                target.Credentials = new NetworkCredential(EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationUserName), EncryptDecrypt.Decrypt(setSettings.Default.BackupLocationPass));
                FtpStatusCode _Status;
                using (Stream fileStream = File.OpenRead(FileLocation))
                {
                    using (Stream target_Stream = target.GetRequestStream())
                    {
                        fileStream.CopyTo(target_Stream);                        
                    }
                }

                // The response is requested only after the request stream is closed, which ends
                // the transfer; ClosingData (226) is the server's confirmation that the file was
                // received.
                FtpWebResponse response = (FtpWebResponse)target.GetResponse();
                _Status = response.StatusCode;

                if (_Status == FtpStatusCode.ClosingData)
                {
                    logFunctions.WriteLogSql(DateTime.Now, Filename + " - Bulut Yükleme başarılı", "", "", "", LogType.Normal);
                }
                else
                {
                    logFunctions.WriteLogSql(DateTime.Now, Filename + " - Bulut Yükleme İşlemi Başarısız (" + _Status.ToString() + ")", "", "", "", LogType.Hata);
                }

                response.Close();
                response.Dispose();
            }
            catch (Exception Ex)
            {
                logFunctions.WriteLogSql(DateTime.Now, Filename + " - Bulut Yükleme İşlemi Başarısız", Ex.Message, Ex.ToString(), "", LogType.Hata);
            }


        }

        /// <summary>
        /// Creates or empties TestFile.txt in the application folder and uploads its zero bytes to
        /// Location. Returns the text "true" when the write completes, otherwise the exception's
        /// message, so one string carries both outcomes.
        /// </summary>
        public static string uploadTest(string Location, string username, string password)
        {            
            try
            {
                File.Create(Application.StartupPath + "//TestFile.txt").Close();

                var request = (FtpWebRequest)WebRequest.Create(Location + "/TestFile.txt");
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(username, password);
                request.UsePassive = true; 
                request.UseBinary = true; 
                request.KeepAlive = false; 

                var fileContents = File.OpenRead(Application.StartupPath + "//TestFile.txt");
                byte[] buffer = new byte[fileContents.Length];
                fileContents.Read(buffer, 0, buffer.Length);
                fileContents.Close();
                var requestStream = request.GetRequestStream();
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();
                return "true";

            }
            catch (Exception ex)
            {
                return ex.Message;
            }           
                        
        }
    }
}
