/*
 * Wraps one connected TcpClient with a BinaryReader and a BinaryWriter over the same
 * NetworkStream, plus a settable userName. The constructor needs a connected client, because
 * GetStream throws otherwise. Close shuts the reader, then the writer, then the client.
 */
using System.IO;
using System.Net.Sockets;

namespace Melvevex.BLL
{
    public class User
    {
        public TcpClient client
        {
            get;
            private set;
        }

        public BinaryReader br
        {
            get;
            private set;
        }

        public BinaryWriter bw
        {
            get;
            private set;
        }

        public string userName
        {
            get;
            set;
        }

        public User(TcpClient client)
        {
            this.client = client;

            NetworkStream stream = client.GetStream();
            br = new BinaryReader(stream);
            bw = new BinaryWriter(stream);
        }

        public void Close()
        {
            br.Close();
            bw.Close();
            client.Close();
        }
    }
}
