/*
 * Menu entry that opens the operator bill control rights page in an MDI window, passing the
 * current user's ID in the page parameter etypeID.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Carpa.Collections;
using System.Windows.Browser;
using System.Windows;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BILL_COLS_REPORT_CONTROL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(OperatorBillControlRightNewAction));
            // The parameter is set before ExecuteMDI, so it is already in PageParams when the page
            // opens.
            page.PageParams["etypeID"] = UserInfo.UserID;
            page.ExecuteMDI();
        }
    }
}
