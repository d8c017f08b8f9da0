// Stands in for the cloud server that 019_IOTClient keeps a socket connection to (not in the first
// commit, and not to be had here): it listens on 127.0.0.1, sends each client that connects one
// LOGIN_ERP request in the form HandleServerRequest reads, and prints every reply it gets.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IotCloudServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9300;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            for (int identifier = 1; ; identifier++)
            {
                using (Socket client = listener.AcceptSocket())
                {
                    string request = "{\"identifier\":\"" + identifier + "\",\"command\":\"LOGIN_ERP\",\"parameters\":"
                        + "{\"corpid\":\"corp1\",\"apptype\":\"FX\",\"dd_userid\":\"dd1\",\"erp_userid\":\"admin\",\"erp_user_password\":\"\",\"dbname\":\"erp\"}}";
                    client.Send(Encoding.UTF8.GetBytes(request));
                    Console.WriteLine("sent: " + request);
                    byte[] buffer = new byte[1024 * 1024];
                    try
                    {
                        int count;
                        while ((count = client.Receive(buffer)) > 0)
                            Console.WriteLine("reply: " + Encoding.UTF8.GetString(buffer, 0, count));
                    }
                    catch (SocketException)
                    {
                    }
                    Console.WriteLine("client left");
                }
            }
        }
    }
}
