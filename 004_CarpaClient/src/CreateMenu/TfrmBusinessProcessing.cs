/*
 * Opens an external page in the browser after three checks in order: activation, a non-empty
 * "erp_appkey" system value, and the server's IsERPBind answer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Other.SelveLio;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Other.SelveLio.Proxy;
using Galbenia.Common;

namespace CarpaClient.CreateMenu
{
    class TfrmBusinessProcessing : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            //判断是否绑定电商
            string stremo = SysData.GetSysData("erp_appkey").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(stremo), "请先绑定电商系统！");            
            UpdateOnelyInfoServiceProxy proxy = new UpdateOnelyInfoServiceProxy();
            // The local setting and the server binding must both pass. Either one failing stops
            // with the same message, and the URL is requested only after both succeed.
            UIUtils.CheckError(!proxy.IsERPBind(), "请先绑定电商系统！");
            ERPDownSetServiceProxy prox = new ERPDownSetServiceProxy();
            string url=prox.GetUrl();
            BrowserUtils.Navigate(url);  
        }
    
    }
}
