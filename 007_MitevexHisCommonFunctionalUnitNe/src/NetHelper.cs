/*
 * Supplies the local host name and two UDP-based probes of a remote host. Both probes call
 * UdpClient.Connect on port 80. That call resolves the host and fixes a local endpoint without
 * sending a datagram, so success shows that a route was chosen, not that the remote host answered.
 */
using System.Net;
using System.Net.Sockets;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    /// <summary>
    /// 网络帮助
    /// </summary>
    public static class NetHelper {
        /// <summary>
        /// 获取本地计算机的主机名
        /// </summary>
        /// <returns>本地计算机主机名</returns>
        public static string GetHostName() {
            return Dns.GetHostName();
        }

        /// <summary>
        /// 通过远程主机获取本地IP
        /// </summary>
        /// <param name="host">远程服务器Uri</param>
        /// <returns>连接后的本地IP</returns>
        public static string GetLocalIpByRemoteHost(string host) {
            try {
                using (UdpClient udpClient = new UdpClient()) {
                    udpClient.Connect(host, 80);
                    // Gives the local address the system picked for the route to host, as text. A
                    // SocketException, for example from a name that cannot be resolved, yields
                    // null instead.
                    string localEP = ((IPEndPoint)udpClient.Client.LocalEndPoint).Address.ToString();
                    udpClient.Close();
                    return localEP;
                }
            }catch(SocketException) {
                return null;
            }
        }

        /// <summary>
        /// 通过Udp方式判断Host是否存在
        /// </summary>
        /// <param name="host">待测试host</param>
        /// <param name="reason">不能连接的原因</param>
        /// <returns>布尔值true-可以连接，false不可连接</returns>
        public static bool Exist(string host,out string reason) {
            // reason stays null on success and holds the socket error message on failure.
            // Exceptions other than SocketException are not caught.
            reason = null;
            try {
                using(UdpClient udpClient=new UdpClient()){
                    udpClient.Connect(host, 80);
                    udpClient.Close();
                }
                return true;
            }catch(SocketException exception) {
                reason = exception.Message;
                return false;
            }
        }
    }
}
