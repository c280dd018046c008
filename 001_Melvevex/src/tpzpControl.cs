using System.Runtime.InteropServices;

namespace Melvevex
{
    /// <summary>
    /// Wraps the native dlltpzp.dll entry points declared above; every call opens the given COM
    /// port, baud rate and module address anew, so each method needs all three and holds no
    /// connection state between calls.
    /// </summary>
    public class tpzpControl : BeltLightInterface
    {
        /// <summary>
        /// ö¯Ãæ°å¼ì²é
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        [DllImport("dlltpzp.dll", EntryPoint = "ComCheckScr", CallingConvention = CallingConvention.StdCall)]
        static extern int ComCheckScr(int comport, int bps, int address);
        /// <summary>
        /// ¹Ø±Õ»ò¿ªÆôµÆ¹â
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        [DllImport("dlltpzp.dll", EntryPoint = "ComShut", CallingConvention = CallingConvention.StdCall)]
        static extern int ComShut(int comport, int bps, int address, int index);

        /// <summary>
        /// 0¡¢×Ô¶¨ÒåÏÔÊ¾-¹Ì¶¨×Ö·û´®-X1 
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="sendData">¸½¼ÓÐÅÏ¢</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDataOnly", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDataOnly(int comport, int bps, int address, int commandbyte, string sendData, int color);

        /// <summary>
        /// 1¡¢×Ô¶¨Ò åÏÔÊ¾-µ¥ÆÁ·¢ËÍ-X
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="sendData">ÐÅÏ¢ÄÚÈÝ</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDataZHScr", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDataZHScr(int comport, int bps, int address, string sendData, int color);

        /// <summary>
        /// 2¡¢×Ô¶¨Ò åÏÔÊ¾-Ë«ÆÁ·¢ËÍ-X
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="sendData">ÐÅÏ¢ÄÚÈÝ</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDataZHLine", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDataZHLine(int comport, int bps, int address, string sendData, int color);

        //½Ó¿Ú,²ÉÓÃÕâ¸ö´ú¿é¿Ø»ú
        /// <summary>
        ///     3¡¢×Ô¶¨Ò åÏÔÊ¾-²ÊÉ«´ÊËÑË÷-X
        ///     4¡¢×Ô¶¨Ò åÏÔÊ¾-²ÊÉ«´Ê¼°²ÊÉ«·ûºÅ-X
        ///     5¡¢×Ô¶¨Ò åÏÔÊ¾-²ÊÉ«Í¼ÐÎ-X
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="sendData">ÐÅÏ¢ÄÚÈÝ</param>
        /// <param name="color">ÑÕÉ«</param>
        /// <param name="showMode">ÏÔÊ¾·½Ê½</param>
        /// <param name="showTime">ÏÔÊ¾Ê±¼ä</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDatafun", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDatafun(int comport, int bps, int address, string sendData, int color, int showMode, int showSpeed, int showTime);

        /// <summary>
        /// 8¡¢×Ô¶¨Ò åÏÔÊ¾-²ÊÉ«Í¨ÓÃ½Ó¿Ú7£¨ÊÊÓÃÓÚÐÞ¸Ä¹«I²¿·Ö£¬¸ü¶à¹¦ÄÜÖÐµÄ³öÈëÔ­Ê¼×Ö·û´®£©
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="commandbyte">Ö¸Áî¶ÎID</param>
        /// <param name="sendData">ÏÔÊ¾ÄÚÈÝ</param>
        /// <param name="color">ÏÔÊ¾ÑÕÉ«</param>
        /// <param name="showMode">ÏÔÊ¾·½Ê½ (Ê¹ÓÃÉèÖÃ16£¬Ö»ÏÔÊ¾Ò»ÐÐÎÄ×Ö)</param>
        /// <param name="showSpeed">ÏÔÊ¾Ê±µÄÒÆ¶¯ËÙ¶È(1-20)</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDatagen", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDatagen(int comport, int bps, int address, int commandbyte, string sendData, int color, int showMode, int showSpeed, int showTime);
        /// <summary>
        /// 7¡¢×Ô¶¨Ò åÏÔÊ¾-²ÊÉ«Í¨ÓÃ½Ó¿Ú16£¨ÊÊÓÃÓÚÐÞ¸Ä¹«I²¿·Ö£¬¶à°Ë¸ö»ùÂÌµÆ°å£©
        /// </summary>
        /// <param name="comport">COM¿Ú</param>
        /// <param name="bps">²¨ÌØÂÊ</param>
        /// <param name="address">Ä£¿éµØÖ·</param>
        /// <param name="commandbyte">Ö¸Áî¶ÎID</param>
        /// <param name="sendData">ÏÔÊ¾ÄÚÈÝ</param>
        /// <param name="color">ÏÔÊ¾ÑÕÉ«</param>
        /// <param name="showMode">ÏÔÊ¾·½Ê½ (Ê¹ÓÃÉèÖÃ16£¬Ö»ÏÔÊ¾Ò»ÐÐÎÄ×Ö)</param>
        /// <param name="showSpeed">ÏÔÊ¾Ê±µÄÒÆ¶¯ËÙ¶È(1-20)</param>
        [DllImport("dlltpzp.dll", EntryPoint = "SendDatagen16c", CallingConvention = CallingConvention.StdCall)]
        static extern int SendDatagen16c(int comport, int bps, int address, int commandbyte, string sendData, int color, int showMode, int showSpeed, int showTime, int pagetime);

        /// <summary>
        /// ´øÕ¹¿ª¿ì¼ÇÐÅÏ¢ÄÚÈÝµÄÈÕÀúÏÔÊ¾
        /// </summary>
        /// <param name="plainnum">ÌáÊ¾ÐÅÏ¢Êý</param>
        /// <param name="plainData">×Ö·ûÊý×é</param>
        /// <param name="size">×Ö·û´®³¤¶È</param>
        [DllImport("dlltpzp.dll", EntryPoint = "ComSendList", CallingConvention = CallingConvention.StdCall)]
        static extern int ComSendList(int comport, int bps, int address, int plainnum, byte[] plainData, int size);

        public bool checkConnection(int comport, int bps, int address)
        {
            // The library reports success as 0; any other value is a failure code, which this
            // method drops.
            int errorCode = ComCheckScr(comport, bps, address);
            // Only an exact 0 counts as connected, so negative and positive codes both give false.
            if (errorCode == 0)
            {
                return true;
            }
            return false;
        }


        public int sendDataOnly(int comport, int bps, int address, int commandbyte, string sendData, int color)
        {
            // sendData is marshalled with the default string conversion for DllImport, which is
            // ANSI on this framework, so characters outside the system code page may not reach the
            // board as written.
            int errorCode = SendDataOnly(comport, bps, address, commandbyte, sendData, color);
            // The library's status code is returned unchanged, with 0 meaning success as in
            // checkConnection; callers must check it because no exception is raised on failure.
            return errorCode;
        }
        
        public int comSendList(int comport, int bps, int address, int plainnum, byte[] plainData)
        {
            // The size passed to the library is the array length in bytes, not plainnum; plainnum
            // counts messages while plainData holds them all packed together, so both must
            // describe the same buffer. A null plainData throws NullReferenceException here before
            // the library is reached.
            int errorCode = ComSendList(comport, bps, address, plainnum, plainData, plainData.Length);
            // Returned unchanged for the caller to check, as with the other send methods.
            return errorCode;
        }

        public int openLight(int comport, int bps, int address)
        {
            // ComShut takes index 1 to switch the light on; offLight uses 0 on the same entry
            // point, so the two differ only in this argument.
            int errorCode = ComShut(comport, bps, address, 1);
            return errorCode;
        }

        public int offLight(int comport, int bps, int address)
        {
            // Index 0 switches the light off, mirroring openLight.
            int errorCode = ComShut(comport, bps, address, 0);
            // Returned unchanged; a nonzero value means the light may still be on.
            return errorCode;
        }
    }
}
