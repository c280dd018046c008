/*
 * Reads and writes license data in a separate license database over one shared static
 * SqlConnection. Each method closes that connection if it is open, opens it, runs one command or
 * stored procedure and closes it again, both on success and in its catch block, so each call
 * assumes it has the connection to itself while it runs. Identifying values such as
 * LicenseMakineID and LicenseVDaireNo are read from settings through EncryptDecrypt.Decrypt and
 * sent as parameters, and LicenseInfo writes its results back encrypted. Errors never reach
 * callers: LogKaydet drops them, the others log through logFunctions.WriteLogSql, and the bool
 * methods return false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.UserSkins;

namespace SqlBackupV2
{
    class LicenseFunction
    {
        /// <summary>
        /// The server part comes from the decrypted LicenseServer setting and is read only once,
        /// when the class is first used, so a later change to that setting does not reach this
        /// connection.
        /// </summary>
        private static SqlConnection SqlSetCon = new SqlConnection("Server=" + EncryptDecrypt.Decrypt(setSettings.Default.LicenseServer) + ";user Id=<user>;password=<password>;Database=CELEBILISANS");

        #region Log Kaydet
        /// <summary>
        /// Adds one tblLogs row stamped with the decrypted LicenseUnvan and today's date as
        /// yyyyMMdd text, so 5 March 2024 is stored as "20240305"; a null kod or aciklama is sent
        /// as DBNull.
        /// </summary>
        public static void LogKaydet(string kod, string aciklama)
        {
            try
            {
                // Open throws on a SqlConnection that is already open, so every method here first
                // closes it if needed.
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                SqlSetCon.Open();

                SqlCommand cmd = new SqlCommand("insert into tblLogs(firmaUnvani,tarih,logErrorCode,logErrorMsg) values(@firmaUnvani,@tarih,@logErrorCode,@logErrorMsg)", SqlSetCon);
                cmd.Parameters.AddWithValue("@firmaUnvani", EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan));
                cmd.Parameters.AddWithValue("@tarih", DateTime.Now.ToString("yyyyMMdd"));
                cmd.Parameters.AddWithValue("@logErrorCode", (object)kod ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@logErrorMsg", (object)aciklama ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                
                SqlSetCon.Close();
            }
            catch (Exception ex)
            {
                // Failures are dropped without calling WriteLogSql, because WriteLogSql itself
                // calls this method for LogType.Hata entries.
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
            }
        }
        #endregion
        #region Lisans Durumu
        public static bool LicenseState()
        {
            bool result = false;
            try
            {
                if(SqlSetCon.State==System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                SqlSetCon.Open();
                SqlCommand cmd = new SqlCommand("LicenseKontrol",SqlSetCon);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@VergiNo",System.Data.SqlDbType.NVarChar).Value = EncryptDecrypt.Decrypt(setSettings.Default.LicenseVDaireNo);
                cmd.Parameters.Add("@MakineID", System.Data.SqlDbType.NVarChar).Value = EncryptDecrypt.Decrypt(setSettings.Default.LicenseMakineID);
                cmd.Parameters.Add("@LicenseStatus", System.Data.SqlDbType.Bit);
                // The parameter must be marked Output before execution for its value to be
                // readable after ExecuteNonQuery.
                cmd.Parameters["@LicenseStatus"].Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                result =Convert.ToBoolean(cmd.Parameters["@LicenseStatus"].Value);
                SqlSetCon.Close();

                return result;
            }
            catch(Exception ex)
            {
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                logFunctions.WriteLogSql(DateTime.Now, "Lisans Durumu Sorgulanamadı.", ex.Message, ex.ToString(), "", LogType.Normal);
                return result;
            }
        }
        #endregion
        #region Lisans Kontrol
        /// <summary>
        /// Counts tblLisans rows for this machine id and VergiNo with a direct query instead of the
        /// stored procedure; no readable row leaves the result false.
        /// </summary>
        public static bool LicenseKontrol()
        {
            bool result = false;
            try
            {
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                
                SqlSetCon.Open();
                SqlCommand cmd = new SqlCommand("select COUNT(firmaVDaire) as say from tblLisans where firmaMakineId=@MakineID and firmaVDaireNo=@VergiNo",SqlSetCon);
                cmd.Parameters.AddWithValue("@MakineID", EncryptDecrypt.Decrypt(setSettings.Default.LicenseMakineID));
                cmd.Parameters.AddWithValue("@VergiNo",EncryptDecrypt.Decrypt(setSettings.Default.LicenseVDaireNo));
                SqlDataReader dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    // The count is compared as text, so "0" gives false and any other count, such
                    // as "1" or "2", gives true.
                    if(dr["say"].ToString()=="0")
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }

                SqlSetCon.Close();
                return result;
            }
            catch(Exception ex)
            {
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                logFunctions.WriteLogSql(DateTime.Now, "Lisans Durumu Sorgulanamadı.", ex.Message, ex.ToString(), "", LogType.Normal);
                return result;
            }
        }
        #endregion
        #region Lisans Bilgileri
        /// <summary>
        /// Copies start, end and quota from the first matching tblLisans row into settings,
        /// encrypted, and saves them; when no row matches, the stored settings stay as they were.
        /// </summary>
        public static void LicenseInfo()
        {
            try
            {
                if(SqlSetCon.State==System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                SqlSetCon.Open();
                SqlCommand cmd = new SqlCommand("select lisansBaslangic,lisansBitis,lisansKota from tblLisans where firmaVDaireNo=@VergiNo and firmaMakineID=@MakineID", SqlSetCon);
                cmd.Parameters.AddWithValue("@VergiNo", EncryptDecrypt.Decrypt(setSettings.Default.LicenseVDaireNo));
                cmd.Parameters.AddWithValue("@MakineID", EncryptDecrypt.Decrypt(setSettings.Default.LicenseMakineID));
                SqlDataReader dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    // A NULL column reads as DBNull, whose ToString is an empty string, so an
                    // empty value is encrypted and stored.
                    setSettings.Default.LicenseBaslangic = EncryptDecrypt.Encrypt(dr["lisansBaslangic"].ToString());
                    setSettings.Default.LicenseBitis = EncryptDecrypt.Encrypt(dr["lisansBitis"].ToString());
                    setSettings.Default.LicenseKota = EncryptDecrypt.Encrypt(dr["lisansKota"].ToString());
                    setSettings.Default.Save();
                }
                SqlSetCon.Close();
            }
            catch (Exception ex)
            {
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                // LogType.Hata sends this error on to LogKaydet as well, which reuses SqlSetCon
                // after its own close-if-open check.
                logFunctions.WriteLogSql(DateTime.Now, "Lisans Bilgisi Sorgulanamadı.", ex.Message, ex.ToString(),"",LogType.Hata);
            }
        }
        #endregion
        #region Lisans Kaydı
        /// <summary>
        /// Inserts one tblLisans row built from eight decrypted settings; nothing is checked
        /// beforehand, so each call sends another insert, and the start, end and quota columns are
        /// not set here.
        /// </summary>
        public static void LicenseRegister()
        {
            try
            {
                if(SqlSetCon.State==System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                SqlSetCon.Open();
                SqlCommand cmd = new SqlCommand("insert into tblLisans(firmaUnvani,firmaYetkilisi,firmaTel,firmaMail,firmaVDaire,firmaVDaireNo,firmaMakineID,firmaMakineAdi) "+
                    "values(@firmaUnvani,@firmaYetkilisi,@firmaTel,@firmaMail,@firmaVDaire,@firmaVDaireNo,@firmaMakineID,@firmaMakineAdi)",SqlSetCon);
                cmd.Parameters.AddWithValue("@firmaUnvani", EncryptDecrypt.Decrypt(setSettings.Default.LicenseUnvan));
                cmd.Parameters.AddWithValue("@firmaYetkilisi", EncryptDecrypt.Decrypt(setSettings.Default.LicenseYetkili));
                cmd.Parameters.AddWithValue("@firmaTel", EncryptDecrypt.Decrypt(setSettings.Default.LicenseTel));
                cmd.Parameters.AddWithValue("@firmaMail", EncryptDecrypt.Decrypt(setSettings.Default.LicenseMailAdresi));
                cmd.Parameters.AddWithValue("@firmaVDaire", EncryptDecrypt.Decrypt(setSettings.Default.LicenseVDaire));
                cmd.Parameters.AddWithValue("@firmaVDaireNo", EncryptDecrypt.Decrypt(setSettings.Default.LicenseVDaireNo));
                cmd.Parameters.AddWithValue("@firmaMakineID", EncryptDecrypt.Decrypt(setSettings.Default.LicenseMakineID));
                cmd.Parameters.AddWithValue("@firmaMakineAdi", EncryptDecrypt.Decrypt(setSettings.Default.LicenseMakineAdi));

                cmd.ExecuteNonQuery();
                SqlSetCon.Close();

            }
            catch(Exception ex)
            {
                if (SqlSetCon.State == System.Data.ConnectionState.Open)
                {
                    SqlSetCon.Close();
                }
                logFunctions.WriteLogSql(DateTime.Now, "Lisans Kaydı Yapılamadı.", ex.Message, ex.ToString(), "", LogType.Hata);
            }
        }
        #endregion
    }
}
