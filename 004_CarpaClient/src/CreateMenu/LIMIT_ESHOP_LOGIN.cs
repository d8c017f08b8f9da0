/*
 * Opens no PageAction. It asks a new EshopVersionServiceProxy for a login URL, and inside the
 * callback it opens that URL in a new browser window.
 */
using System.Windows;




using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;

using Carpa.Net;

using System.Windows.Browser;

using CarpaServer.ShopExchange.Proxy;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_LOGIN:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            EshopVersionServiceProxy proxy = new EshopVersionServiceProxy();

            proxy.loginUrl(delegate(string url)

            {

                // The call goes through the host page's script open function with target _blank.
                // Nothing opens until loginUrl invokes this delegate with the URL.
                HtmlPage.Window.Invoke("open", url, "_blank");//打开新窗口

            });

        }

    }

}
