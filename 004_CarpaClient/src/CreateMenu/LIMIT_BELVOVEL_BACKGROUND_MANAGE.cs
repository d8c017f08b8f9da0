/*
 * Opens no PageAction. It asks a new BackgroundManageServiceProxy for a URL with GetManagerURL and
 * hands the returned string directly to BrowserUtils.Navigate.
 */
using Galbenia.Windows.Controls;

using CarpaServer.Belvovel.Proxy;





namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_BACKGROUND_MANAGE :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            BackgroundManageServiceProxy proxy = new BackgroundManageServiceProxy();
            BrowserUtils.Navigate(proxy.GetManagerURL());



        }

    }

}
