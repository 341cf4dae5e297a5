// Stand-in for UDPServer and SocketErrorCodes of Crestron's SIMPL# SDK, which no registry serves:
// only the members that libEvnenix calls, over a real System.Net.Sockets UDP socket.
using System.Net;
using System.Net.Sockets;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum SocketErrorCodes
    {
        SOCKET_OK,
        SOCKET_ALREADY_BOUND,
        SOCKET_INVALID_ADDRESS_SPECIFIED
    }

    public class UDPServer
    {
        private Socket socket;

        /// <summary>
        /// Opens a UDP socket, broadcast allowed, on a local port of the system's choice.
        /// </summary>
        public SocketErrorCodes EnableUDPServer(string address, int port)
        {
            if (socket != null)
            {
                return SocketErrorCodes.SOCKET_ALREADY_BOUND;
            }
            IPAddress ip;
            if (!IPAddress.TryParse(address, out ip))
            {
                return SocketErrorCodes.SOCKET_INVALID_ADDRESS_SPECIFIED;
            }
            socket = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            socket.EnableBroadcast = true;
            return SocketErrorCodes.SOCKET_OK;
        }

        /// <summary>
        /// Sends the first length bytes of data as one datagram to address:port.
        /// </summary>
        public void SendData(byte[] data, int length, string address, int port)
        {
            socket.SendTo(data, 0, length, SocketFlags.None, new IPEndPoint(IPAddress.Parse(address), port));
        }

        public void DisableUDPServer()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }
    }
}
