/*
 * Keeps one TCP client connection to a fixed IPv4 endpoint, reconnects after failures and reports
 * state to a WinForms UI. CreateInstance builds the single shared instance. ClientStart connects,
 * then a background thread runs ReceiveMsg, which decodes each chunk it receives as UTF-8, shows
 * it, and passes it to HandleServerRequest with SendMsg as the reply callback. UI notifications go
 * through BeginInvoke on the given RichTextBox, so the delegates run on that control's thread. The
 * isRec flag, cleared by CloseConnection, stops the receive loop from reconnecting.
 */
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using IOTClient.Biz;

namespace IOTClient.Base
{
    public delegate void DGConnected();
    public delegate void DGDisconnected();
    public delegate void DGShowMsg(string msg);

    class SocketClient
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in CreateInstance sees a fully built
        /// instance.
        /// </summary>
        private static volatile SocketClient _instance = null;
        private static readonly object lockHelper = new object();

        private DGConnected dgConnected;
        private DGDisconnected dgDisconnected;
        private DGShowMsg dgShowMsg;
        private Socket sokClient = null;
        private Thread threadClient = null;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private string ipaddress;
        private int port;
        private RichTextBox box;
        /// <summary>
        /// Only CloseConnection clears this, and ClientStart sets it again; while it is false the
        /// receive loop ends and a failed receive does not reconnect.
        /// </summary>
        private bool isRec = true;

        private SocketClient(DGConnected dgConnected, DGDisconnected dgDisconnected, DGShowMsg dgShowMsg, string ipaddress, int port, RichTextBox box)
        {
            this.dgConnected = dgConnected;
            this.dgDisconnected = dgDisconnected;
            this.dgShowMsg = dgShowMsg;
            this.ipaddress = ipaddress;
            this.port = port;
            this.box = box;
        }

        public static SocketClient CreateInstance(DGConnected dgConnected, DGDisconnected dgDisconnected, DGShowMsg dgShowMsg, string ipaddress, int port, RichTextBox box)
        {
            // Only the first call's arguments are used; later calls return the existing instance
            // and ignore theirs.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                        _instance = new SocketClient(dgConnected, dgDisconnected, dgShowMsg, ipaddress, port, box);
                }
            }
            return _instance;
        }

        /// <summary>
        /// Blocks until connected. On failure it waits a second and retries in place.
        /// </summary>
        public void ClientStart()
        {
            isRec = true;
        // The retry has no attempt limit, so the calling thread stays here until the server
        // accepts, trying about once a second plus connect time.
        retry:
            try
            {
                sokClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress ip = IPAddress.Parse(ipaddress);
                IPEndPoint point = new IPEndPoint(ip, port);
                sokClient.Connect(point);

                threadClient = new Thread(new ThreadStart(ReceiveMsg));
                threadClient.IsBackground = true;
                threadClient.Start();

                box.BeginInvoke(dgConnected);
            }
            catch
            {
                box.BeginInvoke(dgDisconnected);
                sokClient = null;
                Thread.Sleep(1000);
                goto retry;
            }
        }

        private void ReceiveMsg()
        {
            string sIp = string.Empty;
            string sMsg = string.Empty;
            while (isRec)
            {
                byte[] buffer = new byte[1024 * 1024 * 1];

                int iCount = 0;
                try
                {
                    iCount = sokClient.Receive(buffer);
                    // Zero bytes means the server closed the connection; this thread reconnects by
                    // itself, blocking until connected and starting a fresh receive thread, and
                    // then this loop ends.
                    if (iCount == 0)
                    {
                        box.BeginInvoke(dgDisconnected);
                        sokClient = null;
                        ClientStart();
                        break;
                    }
                    // Each Receive result is handled as one complete message.
                    string strMsg = Encoding.UTF8.GetString(buffer, 0, iCount);
                    box.BeginInvoke(dgShowMsg, strMsg);
                    HandleServerRequest.CreateInstance(new DGSend(SendMsg)).GetResponse(strMsg, "$QUERY_RESULT$");                    
                }
                catch
                {
                    box.BeginInvoke(dgDisconnected);
                    sokClient = null;
                    // This is skipped after CloseConnection, where closing the socket makes
                    // Receive throw and the loop should simply end.
                    if (isRec)
                        ClientStart();
                    break;
                }
            }
        }

        public void SendMsg(string msg, string header)
        {
            // The header goes directly before the message with no separator, so header "A" and
            // message "42" are sent as the bytes of "A42"; only the message is shown.
            byte[] buffer = Encoding.UTF8.GetBytes(header + msg);
            box.BeginInvoke(dgShowMsg, "Sent Message:" + msg);
            sokClient.Send(buffer);
        }

        public void CloseConnection()
        {
            isRec = false;
            sokClient.Close();
        }
    }
}
