/*
 * Builds database connection strings from INI sections whose values may be DES-encrypted Base64,
 * and caches them in static read-only properties. Each DataBase overload reads DataSource,
 * Database, UseWinnt, UserID and PassWord through IniHelper, passes all but UseWinnt through
 * DecryptDES, and assembles them with SqlConnectionStringBuilder. The overloads differ in which
 * section they read, in the alternative string formats they can return, and in their fallbacks to
 * the appSettings keys "tj" and "pd". The cached values are computed once, when the class is
 * initialised, so later edits to the INI file are not seen while the process runs.
 */
using System;
using Melvevex;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Data.SqlClient;

namespace Ixnefen
{
    public static class PublicTool
    {
        /// <summary>
        /// 读取配置文件
        /// </summary>
        public static string DataBase(string dataname)
        {
            string strdata = "";
            string strdatabase = "";
            string strwinnt = "";
            string struser = "";
            string strpwd = "";
            string strsql = "";
            try
            {
                // Every key is read from the section named by dataname; DecryptDES returns a value
                // that isn't valid ciphertext unchanged, so plain-text entries also work.
                strdata = IniHelper.IniReadvalue(dataname, "DataSource");
                strdatabase = IniHelper.IniReadvalue(dataname, "Database");
                strwinnt = IniHelper.IniReadvalue(dataname, "UseWinnt");
                struser = IniHelper.IniReadvalue(dataname, "UserID");
                strpwd = IniHelper.IniReadvalue(dataname, "PassWord");
                SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
                sql.DataSource = DecryptDES(strdata, "CHANGEME");
                sql.InitialCatalog = DecryptDES(strdatabase, "CHANGEME");
                // UseWinnt is compared case-insensitively, so "true" or "True" turns on Windows
                // authentication; any other value, including empty, selects SQL login. User ID and
                // password are set either way.
                if (strwinnt.ToUpper().Equals("TRUE"))
                    sql.IntegratedSecurity = true;
                else
                    sql.IntegratedSecurity = false;
                sql.UserID = DecryptDES(struser, "CHANGEME");
                sql.Password = DecryptDES(strpwd, "CHANGEME");
                strsql = sql.ConnectionString;
                // The empty-DataSource fallbacks test the raw INI value, before decryption, and
                // apply only to these two section names; an empty DataSource in any other section
                // still returns the builder's string.
                if (strdata == "" && dataname == "TJDataBase")
                {
                    strsql = System.Configuration.ConfigurationManager.AppSettings.Get("tj");
                }
                if (strdata == "" && dataname == "PDDataBase")
                {
                    strsql = System.Configuration.ConfigurationManager.AppSettings.Get("pd");
                }
            }
            catch (Exception)
            {
                // Any exception in the block above falls back to the "pd" appSetting, even when
                // dataname is "TJDataBase".
                strsql = System.Configuration.ConfigurationManager.AppSettings.Get("pd");
            }
            return strsql;
        }

        /// <summary>
        /// 体检数据库连接字符串
        /// </summary>
        public static string DataBase(string dataname, bool reg)
        {
            // This overload always reads the TJDataBase section, whatever dataname is passed.
            dataname = "TJDataBase";
            string strdata = "";
            string strdatabase = "";
            string strwinnt = "";
            string struser = "";
            string strpwd = "";
            string strsql = "";
            // No try/catch surrounds these steps, so an exception thrown while reading or building
            // the string is not handled here; for _sqlTj1 that would happen during class
            // initialisation.
            strdata = IniHelper.IniReadvalue(dataname, "DataSource");
            strdatabase = IniHelper.IniReadvalue(dataname, "Database");
            strwinnt = IniHelper.IniReadvalue(dataname, "UseWinnt");
            struser = IniHelper.IniReadvalue(dataname, "UserID");
            strpwd = IniHelper.IniReadvalue(dataname, "PassWord");
            SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
            sql.DataSource = DecryptDES(strdata, "CHANGEME");
            sql.InitialCatalog = DecryptDES(strdatabase, "CHANGEME");
            if (strwinnt.ToUpper().Equals("TRUE"))
                sql.IntegratedSecurity = true;
            else
                sql.IntegratedSecurity = false;
            sql.UserID = DecryptDES(struser, "CHANGEME");
            sql.Password = DecryptDES(strpwd, "CHANGEME");
            strsql = sql.ConnectionString;
            // DataType is trimmed and upper-cased, so " odbc " matches; the ODBC string replaces
            // the SQL Server one and reuses the decrypted user, password and database name, the
            // last as the DSN.
            if (IniHelper.IniReadvalue("TJDataBase", "DataType").Trim().ToUpper() == "ODBC")
            {

                strsql = "ODBC;   Driver=Sybase   SQL   Anywhere   5.0;Uid=" + sql.UserID + ";Pwd=" + sql.Password + ";Dsn=" + sql.InitialCatalog;
            }
            return strsql;
        }

        /// <summary>
        /// 体检数据库连接字符串
        /// </summary>
        public static string DataBase(string dataname, int reg)
        {
            dataname = "TJDataBase";
            string strdata = "";
            string strdatabase = "";
            string strwinnt = "";
            string struser = "";
            string strpwd = "";
            string strsql = "";
            try
            {
                strdata = IniHelper.IniReadvalue(dataname, "DataSource");
                strdatabase = IniHelper.IniReadvalue(dataname, "Database");
                strwinnt = IniHelper.IniReadvalue(dataname, "UseWinnt");
                struser = IniHelper.IniReadvalue(dataname, "UserID");
                strpwd = IniHelper.IniReadvalue(dataname, "PassWord");
                SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
                sql.DataSource = DecryptDES(strdata, "CHANGEME");
                sql.InitialCatalog = DecryptDES(strdatabase, "CHANGEME");
                if (strwinnt.ToUpper().Equals("TRUE"))
                    sql.IntegratedSecurity = true;
                else
                    sql.IntegratedSecurity = false;
                sql.UserID = DecryptDES(struser, "CHANGEME");
                sql.Password = DecryptDES(strpwd, "CHANGEME");
                strsql = sql.ConnectionString;
                // The match is on the exact spelling "ORCALE" after trimming and upper-casing;
                // this branch uses the values as read from the INI file, not their decrypted
                // forms.
                if (IniHelper.IniReadvalue("TJDataBase", "DataType").Trim().ToUpper() == "ORCALE")
                {
                    strsql = "data source=" + strdata + "; User Id=" + struser + "; Password=" + strpwd + "";
                }
                // This check runs after the Oracle branch, so an empty raw DataSource replaces
                // even an Oracle string with the "tj" appSetting, as does any exception below.
                if (strdata == "")
                {
                    strsql = System.Configuration.ConfigurationManager.AppSettings.Get("tj");
                }
            }
            catch (Exception)
            {
                strsql = System.Configuration.ConfigurationManager.AppSettings.Get("tj");
            }
            return strsql;
        }

        /// <summary>
        /// 读取目前数据库的连接字符串
        /// </summary>
        public static string SqlConnection
        {
            get { return _sqlConnection; }
        }

        /// <summary>
        /// Static initialisers run once, before the class is first used, so every read of
        /// SqlConnection returns the same string built from the PDDataBase section.
        /// </summary>
        private static readonly string _sqlConnection = PublicTool.DataBase("PDDataBase");

        //体检读取
        /// <summary>
        /// 读取目前数据库的连接字符串
        /// </summary>
        public static string SqlTj1
        {
            get { return _sqlTj1; }
        }

        /// <summary>
        /// Built by the bool overload: SQL Server or ODBC format, with no appSettings fallback.
        /// </summary>
        private static readonly string _sqlTj1 = PublicTool.DataBase("TJDataBase", true);

        //体检读取
        /// <summary>
        /// 读取目前数据库的连接字符串
        /// </summary>
        public static string SqlTj2
        {
            get { return _sqlTj2; }
        }

        /// <summary>
        /// Built by the int overload: SQL Server or Oracle format, falling back to the "tj"
        /// appSetting.
        /// </summary>
        private static readonly string _sqlTj2 = PublicTool.DataBase("TJDataBase", 1);

        /// <summary>
        /// 读取目前数据库的连接字符串
        /// </summary>
        public static string SqlTj
        {
            get { return _sqlTj; }
        }

        /// <summary>
        /// Built by the single-argument overload from TJDataBase, using "tj" when its DataSource is
        /// empty and "pd" on an exception.
        /// </summary>
        private static readonly string _sqlTj = PublicTool.DataBase("TJDataBase");

        #region 取得当前 SoftKey 软件版本 版本是基于 .net 的软件

        // 检测硬件狗是否正常普通操作
        public static bool HaveNetDog { get; set; }
        public const string SoftVersion = "WLB";

        public static string NetDogServer
        {
            get { return _NetDogServer; }
        }

        //硬件狗的服务IP
        private static readonly string _NetDogServer = IniHelper.IniReadvalue("TJDataBase", "DataSource");

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="decryptString">密文</param>
        /// <param name="decryptKey">密钥</param>
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            // Any exception, such as invalid Base64, a key whose UTF-8 form is not 8 bytes (the
            // DES key size) or bad padding, returns the input unchanged, so callers cannot tell a
            // decrypted value from an unencrypted one.
            try
            {
                // Fixed 8-byte initialisation vector, one DES block; it has to match the one used
                // when the value was encrypted.
                byte[] iV = new byte[] { 0x12, 0x34, 0x56, 120, 0x90, 0xab, 0xcd, 0xef };
                byte[] bytes = Encoding.UTF8.GetBytes(decryptKey);
                byte[] rgbIV = iV;
                byte[] inputBuffer = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream stream = new MemoryStream();
                // The provider's default CBC mode with PKCS7 padding applies; writing ciphertext
                // into a decrypting stream leaves the plaintext in the memory stream.
                CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(bytes, rgbIV), CryptoStreamMode.Write);
                stream2.Write(inputBuffer, 0, inputBuffer.Length);
                // FlushFinalBlock processes the last block and strips the padding; without it the
                // final bytes would be missing from stream.ToArray().
                stream2.FlushFinalBlock();
                return Encoding.UTF8.GetString(stream.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }

        #endregion 取得当前 SoftKey 软件版本
    }
}
