/*
 * Sends a Wake-on-LAN magic packet through one static UDP server that every call shares. WakeUp
 * reads the target MAC from the static macAddress field, so that field must be set first. It
 * builds the packet, binds the server to the broadcast address and port, sends the packet nbRetry
 * times one second apart, then unbinds.
 */
using System;
using System.Linq;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;

namespace libEvnenix.Connection
{
    public class WoL
    {
        static UDPServer client = new UDPServer();
        public static string macAddress = ""; //"00-11-22-33-44-55" or "00:11:22:33:44:55"

        /// <summary>
        /// Blocks the calling thread for millisec milliseconds: the event is reset and nothing
        /// signals it, so Wait returns only on timeout.
        /// </summary>
        protected static void delay(int millisec)
        {
            Crestron.SimplSharp.CEvent waitTimeout = new CEvent();
            waitTimeout.Reset();
            waitTimeout.Wait(millisec);
            waitTimeout.Close();
        }


        public static void WakeUp(string broadcastAddress,int port, int nbRetry )
        {
            if (string.IsNullOrEmpty(macAddress) || string.IsNullOrEmpty(broadcastAddress))
            {
                TdLogger.err("[WOL] provided MAC address or Broadcast address is empty");
                return;
            }

            // Packet layout is 6 bytes of 0xFF, then the six MAC bytes repeated 16 times: 6 + 16 ×
            // 6 = 102. Byte j of repetition i lands at 6 + i*6 + j, so i=2, j=3 is index 21.
            byte[] magicPacket = new byte[102];
            int i;
            for (i = 0; i <= 5; i++)
            {
                magicPacket[i] = 0xFF;
            }

            string[] mac = null;

            // Dashes are checked first, otherwise colons; a MAC with neither separator splits into
            // one part and is rejected below.
            if (macAddress.Contains("-"))
            {
                mac = macAddress.Split('-');
            }
            else
            {
                mac = macAddress.Split(':');
            }

            if (mac.Length != 6)
            {
                TdLogger.err("Could not enable the Udp WOL Socket");
                return;
            }
            int start = 6;
            for (i = 0; i < 16; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    magicPacket[start + i * 6 + j] = (byte)Convert.ToInt32(mac[j], 16);
                }
            }

            // An already-bound server counts as success as well as a fresh bind, so the shared
            // static server can be reused.
            SocketErrorCodes err = client.EnableUDPServer(broadcastAddress, port);
            if ((err != SocketErrorCodes.SOCKET_OK) && (err != SocketErrorCodes.SOCKET_ALREADY_BOUND))
            {
                TdLogger.err("[WOL] Could not enable the Udp  Socket");
                return;
            }

            for (i = 0; i < nbRetry; i++ )
            {
                client.SendData(magicPacket, magicPacket.Length, broadcastAddress, port);
                delay(1000);
            }
            client.DisableUDPServer();
        }
    }
}
