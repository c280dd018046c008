/*
 * Packs a folder tree into a zip archive and unpacks an archive into a folder, using SharpZipLib
 * streams. CreateZip opens the output, sets the compression level and optional password from
 * decrypted settings, then CompressFolder walks the tree recursively, naming each entry relative
 * to the root. expandFolder reads entries in archive order and passes every directory and file
 * name through GetEntryPath to keep output inside the target folder. Packing failures are logged,
 * not thrown; unpacking lets exceptions reach the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;


namespace SqlBackupV2
{  
    class ZipHelp
    {
        

        public static void CreateZip(string outPathname, string folderName)
        {
            try
            {
                FileStream fsOut = File.Create(outPathname);
                ZipOutputStream zipStream = new ZipOutputStream(fsOut);

                zipStream.SetLevel(3); 
                // The stored flag must decrypt to text Convert.ToBoolean accepts, such as "True";
                // when true, the password is set here and CompressFolder requests 256-bit AES for
                // each entry.
                if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.CryptBackupFile)))
                {
                    zipStream.Password = EncryptDecrypt.Decrypt(setSettings.Default.BackupFilePass);
                }

                // Root prefix length including the separator: "C:\Backup" gives 9 + 1 = 10 and
                // "C:\Backup\" gives 10 + 0 = 10, so "C:\Backup\db.bak" becomes "db.bak" either
                // way.
                int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);

                CompressFolder(folderName, zipStream, folderOffset);

                zipStream.IsStreamOwner = true; 
                zipStream.Close();
            }
            catch(Exception Ex)
            {
                logFunctions.WriteLogSql(DateTime.Now, outPathname + " - Sıkıştırma İşlemi Başarısız", Ex.Message, Ex.ToString(), "", LogType.Hata);
            }
        }

        /// <summary>
        /// An entry resolving outside baseFolder makes GetEntryPath throw IOException, which ends
        /// extraction here with earlier entries already written.
        /// </summary>
        public static void expandFolder(string zipFile, string baseFolder)
        {
            if (!Directory.Exists(baseFolder))
            {

                Directory.CreateDirectory(baseFolder);
            }

            FileStream fsInput = File.OpenRead(zipFile);

            ZipInputStream zipStream = new ZipInputStream(fsInput);

            ZipEntry theEntry = zipStream.GetNextEntry();

            while (theEntry != null)
            {
                if (theEntry.IsDirectory)
                {
                    Directory.CreateDirectory(GetEntryPath(baseFolder, theEntry.Name));
                }
                else if (theEntry.IsFile)
                {
                    string entryPath = GetEntryPath(baseFolder, theEntry.Name);
                    string entryDirectory = System.IO.Path.GetDirectoryName(entryPath);
                    // A file entry can precede its folder's entry or have none, so parent folders
                    // are created on demand.
                    if (!Directory.Exists(entryDirectory))
                    {
                        Directory.CreateDirectory(entryDirectory);
                    }

                    FileStream fsUncompress = File.Create(entryPath);

                    // Data is read in slices of up to 2048 bytes until the entry ends, and each
                    // slice is written as far as the read filled it. The size in the entry's header
                    // is not used, as a streamed entry states none (-1).
                    byte[] data = new byte[2048];

                    while (true)
                    {
                        int blockSize = 2048;

                        blockSize = zipStream.Read(data, 0, blockSize);

                        // Read returns 0 once the current entry is exhausted, so the loop never
                        // crosses into the next entry.
                        if (blockSize <= 0)
                        {
                            break;
                        }

                        fsUncompress.Write(data, 0, blockSize);
                    }
                    fsUncompress.Close();
                }

                theEntry = zipStream.GetNextEntry();
            }

            zipStream.Close();

            fsInput.Close();
        }

        /// <summary>
        /// Resolves entryName under baseFolder and rejects results outside it. basePath carries one
        /// trailing backslash so "C:\Out" cannot match "C:\Outer\x". With "C:\Out", "a/b.txt" gives
        /// "C:\Out\a\b.txt"; "..\x.txt" gives "C:\x.txt" and throws; the second test admits "."
        /// resolving to "C:\Out" itself.
        /// </summary>
        private static string GetEntryPath(string baseFolder, string entryName)
        {
            string basePath = System.IO.Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + "\\";
            string fullPath = System.IO.Path.GetFullPath(baseFolder + "\\" + entryName);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(fullPath.TrimEnd('\\', '/') + "\\", basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Arşiv girdisi hedef klasörün dışında: " + entryName);
            }
            return fullPath;
        }

        /// <summary>
        /// Adds the files in path, then recurses with the same folderOffset so names stay relative
        /// to the root. An exception is caught by the call for the folder that raised it: that
        /// folder's remaining files and subfolders are skipped and logged, while the parent
        /// continues with its other subfolders.
        /// </summary>
        private static void CompressFolder(string path, ZipOutputStream zipStream, int folderOffset)
        {
            try
            {
                string[] files = Directory.GetFiles(path);

                foreach (string filename in files)
                {

                    FileInfo fi = new FileInfo(filename);

                    string entryName = filename.Substring(folderOffset);
                    entryName = ZipEntry.CleanName(entryName);
                    ZipEntry newEntry = new ZipEntry(entryName);
                    newEntry.DateTime = fi.LastWriteTime;
                    if (Convert.ToBoolean(EncryptDecrypt.Decrypt(setSettings.Default.CryptBackupFile)))
                    {
                        newEntry.AESKeySize = 256;
                    }

                    newEntry.Size = fi.Length;

                    byte[] buffer = new byte[4096];

                    // The file is opened before its entry is begun, so a locked or unreadable file
                    // leaves no entry open in the archive.
                    using (FileStream streamReader = File.OpenRead(filename))
                    {
                        zipStream.PutNextEntry(newEntry);
                        StreamUtils.Copy(streamReader, zipStream, buffer);
                    }
                    zipStream.CloseEntry();
                }

                string[] folders = Directory.GetDirectories(path);

                foreach (string folder in folders)
                {
                    CompressFolder(folder, zipStream, folderOffset);                    
                }
            }
            catch(Exception Ex)
            {
                logFunctions.WriteLogSql(DateTime.Now, path + " - Sıkıştırma İşlemi Başarısız", Ex.Message, Ex.ToString(), "", LogType.Hata);
            }
        }
        
    }
}
