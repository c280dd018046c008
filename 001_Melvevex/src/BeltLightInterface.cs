namespace Melvevex
{
    /// <summary>
    /// 光幕接口
    /// </summary>
    public interface BeltLightInterface
    {
        /// -------------操作类函数--------------
        bool checkConnection(int comport, int bps, int address);
        /// <summary>
        /// 打开光幕
        /// </summary>
        /// <param name="comport">串口号</param>
        /// <param name="bps">波特率</param>
        /// <param name="address">光幕地址</param>
        int openLight(int comport, int bps, int address);
        /// <summary>
        /// The interface keeps no connection state, so every call repeats the port, baud rate and
        /// address of the light curtain.
        /// </summary>
        int sendDataOnly(int comport, int bps, int address, int commandbyte, string sendData, int color);
        int comSendList(int comport, int bps, int address, int plainnum, byte[] plainData);
    }
}
