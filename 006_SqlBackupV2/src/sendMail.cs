/*
 * Sends HTML mail through an SmtpClient whose port, host and SSL flag are read from decrypted
 * settings. Both methods return the text "true" on success and the exception message on any
 * failure, so callers compare against "true". SendMail signs in with the configured mail account
 * and sends to the configured receivers, while DemoTalep uses fixed credentials and one fixed
 * recipient but keeps the configured sender.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace SqlBackupV2
{
    class sendMail
    {
        #region Mail Gönder
        public static string SendMail(string Title,string Icerik)
        {
            try
            {
                SmtpClient smtpClient = new SmtpClient();
                // A port value that is not numeric, or an SSL value other than True or False,
                // throws here, and that message becomes the return value.
                smtpClient.Port = Convert.ToInt32(EncryptDecrypt.Decrypt(setSettings.Default.MailServerPort));
                smtpClient.Host = EncryptDecrypt.Decrypt(setSettings.Default.MailServerAdress);
                smtpClient.EnableSsl = Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.MailServerSSL));
                smtpClient.Credentials = new NetworkCredential(EncryptDecrypt.Decrypt(setSettings.Default.MailUserName), EncryptDecrypt.Decrypt(setSettings.Default.MailPassword));

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(EncryptDecrypt.Decrypt(setSettings.Default.MailUserName), "SQLBackupV2");
                // The last two characters of the decrypted receiver list are cut off before
                // splitting on '|', so "r1|r2|" followed by two more characters gives r1, r2 and
                // an empty piece, which is skipped; a value shorter than two characters throws.
                foreach (string address in EncryptDecrypt.Decrypt(setSettings.Default.MailReceiver).Substring(0, EncryptDecrypt.Decrypt(setSettings.Default.MailReceiver).Length - 2).Split('|'))
                {
                    if (address != "")
                    {
                        mail.To.Add(address);
                    }
                }

                mail.Subject = Title;
                mail.IsBodyHtml = true;
                mail.Body = Icerik;
                smtpClient.Send(mail);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        #endregion
        #region SqlBackupDemo
        public static string DemoTalep(string Title, string Icerik)
        {
            try
            {
                SmtpClient smtpClient = new SmtpClient();
                smtpClient.Port = Convert.ToInt32(EncryptDecrypt.Decrypt(setSettings.Default.MailServerPort));
                smtpClient.Host = EncryptDecrypt.Decrypt(setSettings.Default.MailServerAdress);
                smtpClient.EnableSsl = Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.MailServerSSL));
                // Host, port and SSL still come from settings, but the login here is fixed in code
                // rather than read from settings.
                smtpClient.Credentials = new NetworkCredential("backup@vendor.example", "<password>");

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(EncryptDecrypt.Decrypt(setSettings.Default.MailUserName), "SQLBackupV2 Demo");

                // The recipient is fixed, unlike SendMail, which reads its recipients from
                // MailReceiver.
                mail.To.Add("backup@vendor.example");

                mail.Subject = Title;
                mail.IsBodyHtml = true;
                mail.Body = Icerik;
                smtpClient.Send(mail);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        #endregion
    }
}
