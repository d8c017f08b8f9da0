/*
 * Opens the base-data update dialog only after a server check. The proxy's Check callback passes
 * its bool result to UIUtils.CheckError, with a message about existing base data or opened books,
 * and then shows HHUpBaseAction modally.
 */
using CarpaClient;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.Proxy;
using SelneFen.Base;
using SelneFen;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class HHUpdateBase : BaseMenu
    {
        private static WebServiceSucceedEventHandler<bool> dsf;
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            HHUpBaseServiceProxy proxy = new HHUpBaseServiceProxy();
            // The dialog is created inside the callback, so it appears only after the server has
            // answered.
            proxy.Check((bResult) =>
            {
                UIUtils.CheckError(bResult, "数据库中已存在基本信息或已开账!");
                HHUpBaseAction action = new HHUpBaseAction();
                action.ExecuteModal();
            });
        }
    }
}
