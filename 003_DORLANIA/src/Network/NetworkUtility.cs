/*
 * Checks reachability by opening a TCP connection to a fixed web host on port 80, and any
 * exception, such as a failed name lookup or a refused connection, yields false.
 */
using System.Net.Sockets;

namespace DORLANIA.Network
{
    public class NetworkUtility
    {
        public static bool IsConnectedToInternet()
        {
            TcpClient client = null;

            try
            {
                client = new TcpClient("www.google.com", 80);
                client.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
