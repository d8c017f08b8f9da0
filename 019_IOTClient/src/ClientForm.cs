using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using IOTClient.Base;

namespace IOTClient
{
    /// <summary>
    /// 显示与云服务器的连接和收发消息；服务器地址和端口取自 App.config
    /// </summary>
    class ClientForm : Form
    {
        private RichTextBox box = new RichTextBox();

        public ClientForm()
        {
            box.Dock = DockStyle.Fill;
            box.ReadOnly = true;
            Controls.Add(box);
            Text = "IOTClient";
            Shown += delegate { StartClient(); };
        }

        private void StartClient()
        {
            SocketClient client = SocketClient.CreateInstance(
                delegate { ShowMsg("Connected"); },
                delegate { ShowMsg("Disconnected"); },
                ShowMsg,
                ConfigurationManager.AppSettings["ServerIP"],
                int.Parse(ConfigurationManager.AppSettings["ServerPort"]),
                box);
            // ClientStart 连接成功前一直阻塞
            Thread thread = new Thread(client.ClientStart);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ShowMsg(string msg)
        {
            box.AppendText(msg + "\n");
        }
    }
}
