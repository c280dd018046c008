/*
 * Round-trips setting strings: Encrypt turns UTF-8 text into Base64 AES ciphertext and Decrypt
 * reverses it, both with the key and IV that the static constructor derives once.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SqlBackupV2
{
    /// <summary>
    /// Encrypts and decrypts the setting values: AES over UTF-8 text, stored as Base64.
    /// </summary>
    class EncryptDecrypt
    {
        static readonly byte[] Key, IV;

        static EncryptDecrypt()
        {
            using (var pdb = new Rfc2898DeriveBytes("SQLBackupV2 Ayarlar", Encoding.ASCII.GetBytes("SQLBackupV2")))
            {
                // Key and IV come from one derived byte stream, so Key must be read first;
                // changing the order or the lengths leaves previously stored values unreadable.
                Key = pdb.GetBytes(32);
                IV = pdb.GetBytes(16);
            }
        }

        public static string Encrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (Aes aes = Aes.Create())
                return Convert.ToBase64String(aes.CreateEncryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
        }

        public static string Decrypt(string text)
        {
            // Text that is not Base64, or was not produced with these key bytes, throws instead of
            // returning.
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
                return Encoding.UTF8.GetString(aes.CreateDecryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
        }
    }
}
