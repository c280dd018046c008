/*
 * Holds program-wide static state: the logged-in operator, the current department and the queue
 * switches. Nothing here sets them, so they stay null, false or zero until assigned.
 */
namespace Melvevex.Model
{
    /// <summary>全局状态：登录的操作员、当前科室和主程序设置的排队开关</summary>
    public static class Glod
    {
        /// <summary>登录的操作员（写入 NowTeam 的 EmployeeID/EmployeeName）</summary>
        public static Employee emp;
        /// <summary>当前科室（写入操作日志）</summary>
        public static DepartmentsInfo depEnter;
        /// <summary>为真时不从需检科室中去掉当前排队科室</summary>
        public static bool ISSHUSAN;
        /// <summary>语音未初始化</summary>
        public static bool ISYYWCSH;
        /// <summary>插队：新排队排在第 VIPCDNum 个人之后</summary>
        public static bool ISCD;
        /// <summary>
        /// Stays zero until assigned, since nothing here sets it.
        /// </summary>
        public static int VIPCDNum;
    }
}
