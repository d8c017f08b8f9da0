/*
 * Menu entry that opens the Account/CheckAccount.gaml query-condition page as a modal dialog, with
 * no parameters passed in.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Service;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{
   public class LIMIT_CHECK_ACACCOUNT:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Account/CheckAccount.gaml"); //加载查询条件页面
        }
    }
}
