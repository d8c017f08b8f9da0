/*
 * Opens no PageAction. It requests a URL from a new EshopVersionServiceProxy through chargeUrl and
 * opens it in a browser window.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.ShopExchange;

using Carpa.Net;

using System.Windows.Browser;

using CarpaServer.ShopExchange.Proxy;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_ESHOP_RECHARGE:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            EshopVersionServiceProxy proxy = new EshopVersionServiceProxy();

            proxy.chargeUrl(delegate(string url)

            {

                // Runs only when chargeUrl invokes the delegate. The URL goes through the host
                // page's script open function with target _blank.
                HtmlPage.Window.Invoke("open", url, "_blank");//打开新窗口

            });

        }

    }

}
