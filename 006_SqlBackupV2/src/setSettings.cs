/*
 * Holds the program's user settings as string properties, each read and written through the
 * ApplicationSettingsBase indexer under a key equal to its own property name. Values come back
 * exactly as stored, so callers decrypt them with EncryptDecrypt and parse them themselves, except
 * SQLType. Callers share the single Default instance, so a value changed anywhere is the one that
 * Save() persists.
 */
using System.Configuration;

namespace SqlBackupV2
{
    /// <summary>
    /// The program's user settings, saved to user.config by Save(). Every value is stored
    /// encrypted by EncryptDecrypt except SQLType. The defaults are shipped in App.config and,
    /// as Mono reads user-scoped defaults only from here, repeated in the attributes.
    /// </summary>
    internal sealed class setSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that concurrent reads, writes and saves on Default
        /// are serialized. Code that builds its own setSettings gets a separate copy, and its
        /// changes are not seen through Default.
        /// </summary>
        public static setSettings Default { get; } = (setSettings)Synchronized(new setSettings());

        /// <summary>
        /// The indexer key must match the property name. A mismatch makes the indexer throw
        /// SettingsPropertyNotFoundException. Renaming both at once still drops any value already
        /// saved in user.config under the old name, because that file stores values by property
        /// name. The same default string appears on LicenseServer, so both properties start with
        /// the same value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("6tC//vdv1izu8XTprdieaw==")] public string SQLServerName { get => (string)this["SQLServerName"]; set => this["SQLServerName"] = value; }
        /// <summary>
        /// The default is a plain number string, not ciphertext. Callers must therefore read this
        /// property without passing it through decryption.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")] public string SQLType { get => (string)this["SQLType"]; set => this["SQLType"] = value; }
        [UserScopedSetting, DefaultSettingValue("U6GqvwUxHJEywqg+GzvTxg==")] public string SQLUserName { get => (string)this["SQLUserName"]; set => this["SQLUserName"] = value; }
        [UserScopedSetting, DefaultSettingValue("HWMGs7OdRC3/qHfwWaHvoj==")] public string SQLPassword { get => (string)this["SQLPassword"]; set => this["SQLPassword"] = value; }
        /// <summary>
        /// This default string is shared by SaveLogAllNotification, SendMailAllNotification and
        /// ShowAllNotification. All four therefore start with the same decrypted value until the
        /// user changes one of them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("gVKh5INGD2wgcjNrn2kUmw==")] public string SQLOtoConnect { get => (string)this["SQLOtoConnect"]; set => this["SQLOtoConnect"] = value; }
        [UserScopedSetting, DefaultSettingValue("hTx7kJLHQEEF7Wc6EwtW8A==")] public string LogLocation { get => (string)this["LogLocation"]; set => this["LogLocation"] = value; }
        [UserScopedSetting, DefaultSettingValue("33tL5Pb5bChmieMyFiMprg==")] public string logFileNumber { get => (string)this["logFileNumber"]; set => this["logFileNumber"] = value; }
        [UserScopedSetting, DefaultSettingValue("UjPwp83EO4HseHCTqNzw+A==")] public string MailServerAdress { get => (string)this["MailServerAdress"]; set => this["MailServerAdress"] = value; }
        [UserScopedSetting, DefaultSettingValue("e4mPC7mx8b6FqhYQpqGykA==")] public string MailServerPort { get => (string)this["MailServerPort"]; set => this["MailServerPort"] = value; }
        /// <summary>
        /// This property shares its default string with CryptBackupFile, so both start with the
        /// same decrypted value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("nMKPLxY4kh5TXS1+3kI0Jw==")] public string MailServerSSL { get => (string)this["MailServerSSL"]; set => this["MailServerSSL"] = value; }
        [UserScopedSetting, DefaultSettingValue("204FpR6WqZ2xZo3RmAUqlWFodrPaxUj3ucGcujCHN6E=")] public string MailUserName { get => (string)this["MailUserName"]; set => this["MailUserName"] = value; }
        [UserScopedSetting, DefaultSettingValue("ZRMz3jMlaL6xCrzZhS5G3u==")] public string MailPassword { get => (string)this["MailPassword"]; set => this["MailPassword"] = value; }
        [UserScopedSetting, DefaultSettingValue("GxIebirqCNXtxJZG+Zw9VQ5GGRXWjduNG5YLYRVhGL4=")] public string MailReceiver { get => (string)this["MailReceiver"]; set => this["MailReceiver"] = value; }
        [UserScopedSetting, DefaultSettingValue("MLRC/C9z5bBcz/pXpmimV22r1cLxjoNIgyHuPYlhxHr9JvpYe6ThFWFTNkndYKLq")] public string BackupLocation { get => (string)this["BackupLocation"]; set => this["BackupLocation"] = value; }
        [UserScopedSetting, DefaultSettingValue("5x+9YyFaQFNxx81uk8cp1A==")] public string BackupLocationUserName { get => (string)this["BackupLocationUserName"]; set => this["BackupLocationUserName"] = value; }
        [UserScopedSetting, DefaultSettingValue("2szHDs7Hbtd88VEgSwg/JQ==")] public string BackupLocationPass { get => (string)this["BackupLocationPass"]; set => this["BackupLocationPass"] = value; }
        [UserScopedSetting, DefaultSettingValue("nMKPLxY4kh5TXS1+3kI0Jw==")] public string CryptBackupFile { get => (string)this["CryptBackupFile"]; set => this["CryptBackupFile"] = value; }
        [UserScopedSetting, DefaultSettingValue("pQ+YcV0dFEDDheE5bG5J0Q==")] public string BackupFilePass { get => (string)this["BackupFilePass"]; set => this["BackupFilePass"] = value; }
        [UserScopedSetting, DefaultSettingValue("gVKh5INGD2wgcjNrn2kUmw==")] public string SaveLogAllNotification { get => (string)this["SaveLogAllNotification"]; set => this["SaveLogAllNotification"] = value; }
        [UserScopedSetting, DefaultSettingValue("gVKh5INGD2wgcjNrn2kUmw==")] public string SendMailAllNotification { get => (string)this["SendMailAllNotification"]; set => this["SendMailAllNotification"] = value; }
        [UserScopedSetting, DefaultSettingValue("gVKh5INGD2wgcjNrn2kUmw==")] public string ShowAllNotification { get => (string)this["ShowAllNotification"]; set => this["ShowAllNotification"] = value; }
        [UserScopedSetting, DefaultSettingValue("NDSA9ERfSnqL0HSBQicW62eHD3sHo+CLaoQJVQryRvw=")] public string LicenseUnvan { get => (string)this["LicenseUnvan"]; set => this["LicenseUnvan"] = value; }
        [UserScopedSetting, DefaultSettingValue("vnIjJX8q9AQSmVcVVse5nQ==")] public string LicenseYetkili { get => (string)this["LicenseYetkili"]; set => this["LicenseYetkili"] = value; }
        [UserScopedSetting, DefaultSettingValue("i4UnjjVCw4R3mQFYRqlk/Q==")] public string LicenseTel { get => (string)this["LicenseTel"]; set => this["LicenseTel"] = value; }
        [UserScopedSetting, DefaultSettingValue("crsbAj6tCjUuKXreE6AEQmrGO2uIE4paqbQB5mjyAwY=")] public string LicenseMailAdresi { get => (string)this["LicenseMailAdresi"]; set => this["LicenseMailAdresi"] = value; }
        [UserScopedSetting, DefaultSettingValue("zcItgYwT5uVEr0PLpjtFxw==")] public string LicenseVDaire { get => (string)this["LicenseVDaire"]; set => this["LicenseVDaire"] = value; }
        [UserScopedSetting, DefaultSettingValue("3AxnZYU/QIk8GoYJYI9PVg==")] public string LicenseVDaireNo { get => (string)this["LicenseVDaireNo"]; set => this["LicenseVDaireNo"] = value; }
        [UserScopedSetting, DefaultSettingValue("dWr2cJVs/dQK7aXxrYdfcA==")] public string LicenseMakineID { get => (string)this["LicenseMakineID"]; set => this["LicenseMakineID"] = value; }
        [UserScopedSetting, DefaultSettingValue("Uh+EB3lf8rEbA3e3GSal0w==")] public string LicenseMakineAdi { get => (string)this["LicenseMakineAdi"]; set => this["LicenseMakineAdi"] = value; }
        /// <summary>
        /// LicenseKota, LicenseBaslangic and LicenseBitis default to an empty string rather than
        /// ciphertext. Code that reads them must allow for a value that was never written.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string LicenseKota { get => (string)this["LicenseKota"]; set => this["LicenseKota"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string LicenseBaslangic { get => (string)this["LicenseBaslangic"]; set => this["LicenseBaslangic"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string LicenseBitis { get => (string)this["LicenseBitis"]; set => this["LicenseBitis"] = value; }
        [UserScopedSetting, DefaultSettingValue("6tC//vdv1izu8XTprdieaw==")] public string LicenseServer { get => (string)this["LicenseServer"]; set => this["LicenseServer"] = value; }
    }
}
