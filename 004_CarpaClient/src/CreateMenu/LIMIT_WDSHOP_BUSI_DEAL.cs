/*
 * Opens no PageAction. It asks a new WdLoginServiceProxy for a login URL and opens that URL in a
 * browser window from the callback.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

using Carpa.Net;

using System.Windows.Browser;

using CarpaServer.WdShop.Proxy;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购商贸交易（公测）

    /// </summary>

    public class LIMIT_WDSHOP_BUSI_DEAL:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {
            WdLoginServiceProxy proxy = new WdLoginServiceProxy();

            proxy.loginUrl(delegate(string url)
            {

                // Runs only when loginUrl invokes the delegate. The URL goes through the host
                // page's script open function with target _blank.
                HtmlPage.Window.Invoke("open", url, "_blank");//打开新窗口
            });
        }

    }

}
