/*
 * Checks WoL.WakeUp against a UDP socket bound on loopback by reading what arrives there. A valid
 * MAC must give count identical magic packets, while a malformed MAC or a non-numeric address must
 * send nothing.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using libEvnenix.Connection;
using Xunit;

namespace libEvnenix.Tests
{
    public class WakeOnLanTests
    {
        [Fact]
        public void wakeUpSendsMagicPackets()
        {
            // Port 0 lets the system choose a free port, which is then read back from the bound
            // endpoint.
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                // The 5000 ms timeout makes a missing packet fail the test instead of blocking it.
                device.Client.ReceiveTimeout = 5000;
                byte[] mac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0xFE };
                // The expected packet is six 0xFF bytes followed by the MAC repeated 16 times, 6 +
                // 96 = 102 bytes.
                byte[] expected = Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(mac, 16).SelectMany(m => m)).ToArray();
                IPEndPoint from = null;

                WoL.macAddress = "00-1A-2B-3C-4D-fe";
                WoL.WakeUp("127.0.0.1", port, 2);
                Assert.Equal(expected, device.Receive(ref from));
                Assert.Equal(expected, device.Receive(ref from));

                // Colons and mixed case give the same bytes as the hyphen form. With count 1
                // exactly one packet comes, and Available 0 shows no extra one.
                WoL.macAddress = "00:1a:2b:3c:4d:FE";
                WoL.WakeUp("127.0.0.1", port, 1);
                Assert.Equal(expected, device.Receive(ref from));
                Assert.Equal(0, device.Available);
            }
        }

        [Fact]
        public void badMacOrAddressSendsNothing()
        {
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                WoL.macAddress = "";
                WoL.WakeUp("127.0.0.1", port, 1);
                WoL.macAddress = "00-11-22-33-44";
                WoL.WakeUp("127.0.0.1", port, 1);
                WoL.macAddress = "00-11-22-33-44-55";
                // A host name in place of a numeric address must also send nothing.
                WoL.WakeUp("localhost", port, 1);
                // The pause gives any stray datagram time to arrive before Available is checked.
                Thread.Sleep(200);
                Assert.Equal(0, device.Available);
            }
        }
    }
}
