using System.Collections;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.IM;

namespace CarpaClient
{
    /// <summary>
    /// The main page's IM: the user's IM login when the main page loads, the IM window, the
    /// polling of the IM service.
    /// </summary>
    public partial class MainAction
    {
        /// <summary>The IM helper polling the IM service (null until IM starts).</summary>
        public static IMNoSockUtils iMNoSockUtils;
        /// <summary>The IM window.</summary>
        public static AlsaLix_Main_NoSocket imMainNoSocket;

        /// <summary>
        /// Logs the user in to IM: the offline messages open the IM window, then the IM service is
        /// polled every ServerContext["PollingTime"] seconds.
        /// </summary>
        partial void StartIM()
        {
            if (string.IsNullOrEmpty(UserInfo.UserID)) return;
            iMNoSockUtils = new IMNoSockUtils();
            ((WebServiceProxy)iMNoSockUtils.Service).RequestId = ((WebServiceProxy)Service).RequestId;
            iMNoSockUtils.Service.GetMSQMessageList(string.Empty, UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC",
                ServerContext.GetValue<string>("connectionString", string.Empty), delegate(IHashObject results)
                {
                    Autowindow = true;
                    playmsg = true;
                    imMainNoSocket = new AlsaLix_Main_NoSocket(results.GetValue<IList>("OfflineMessage"));
                    Size host = UIUtils.ApplicationHostSize;
                    imMainNoSocket.HorizontalOffset = host.Width - imMainNoSocket.Width - 3;
                    imMainNoSocket.VerticalOffset = host.Height - imMainNoSocket.Height - 12;
                    iMNoSockUtils.TimerStart(ServerContext.GetValue<int>("PollingTime", 30));
                    IsLogin = true;
                    iMOnOff = true;
                });
        }

        partial void ShowIM()
        {
            if (imMainNoSocket == null) return;
            imMainNoSocket.Show();
            IsIMRun = true;
        }

        partial void WatchPageUnload()
        {
            CurrChildClass.AttachPageBeforeUnload();
        }

        partial void StopIM()
        {
            if (iMNoSockUtils != null && iMNoSockUtils.Timer != null) iMNoSockUtils.Timer.Stop();
        }
    }
}
