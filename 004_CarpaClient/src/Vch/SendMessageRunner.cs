/*
 * Builds an "Invite" message request from the bill's saved data and, when the operator is no
 * longer logged in, shows a notice instead. MessageWindowOpen opens a fixed-size browser popup
 * centred on the screen, using the margin helpers.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    public class SendMessageRunner
    {
        GoodsBillUI _pack;
        IHashObject hashParams;

        public SendMessageRunner(GoodsBillUI pack, IHashObject hashData)
        {
            _pack = pack;
            this.hashParams = hashData;
        }

        public static void Run(GoodsBillUI pack, System.Object sender, System.EventArgs e)
        {
            IHashObject hDoc = pack.Form.SaveData();
            IHashObject hashOk = new HashObject();
            hashOk["flag"] = 1;
            BillType billType = (BillType)hDoc.GetValue<int>("billtype");
            // The bill type is mapped through CheckBillInfo(2) before it is sent.
            hashOk["billtype"] = billType.CheckBillInfo(2);
            hashOk["billnumberid"] = hDoc["billcode"];
            hashOk["messagetype"] = "Invite";
            SendMessageRunner mes = new SendMessageRunner(pack, hashOk);
            mes.doSendMessage(sender, e);
        }

        public void doSendMessage(object sender, EventArgs e)
        {
            if (!MainAction.IsLogin)
            {
                MessageBox.Show("该操作员已在其他机器登录，你不能使用在线传讯相关的功能！");
            }
        }
        public void MessageWindowOpen(String url)
        {
            var u = new Uri(url, UriKind.Relative);
            // The width and height here must match the sizes the margin helpers subtract.
            HtmlPage.Window.Navigate(u, "_blank", "menu=no,statusbar=no,width=500,height=225," + WinMarginLeft() + WinMarginTop() + "resizable=no");
        }
        public string WinMarginLeft()
        {
            var n = HtmlPage.Window.Eval("screen.width");
            // If the screen size cannot be read, no left= entry is added and the browser chooses
            // where to place the window.
            if (n == null)
                return "";
            // Centres the window horizontally, e.g. a 1280-pixel screen gives (1280 - 500) / 2 =
            // 390, so " left=390, ".
            return " left=" + ((Convert.ToInt32(n) - 500) / 2) + ", ";
        }
        public string WinMarginTop()
        {
            var n = HtmlPage.Window.Eval("screen.height");
            if (n == null)
                return "";
            // For example, an 800-pixel-high screen gives (800 - 200) / 2 = 300.
            return " top=" + ((Convert.ToInt32(n) - 200) / 2) + ", ";
        }
    }
}
