/*
 * Log entry level: Hata tags failures, Normal tags successful outcomes.
 */
namespace SqlBackupV2
{
    public enum LogType
    {
       
        Hata = 1,
        Normal = 2
    }
}
