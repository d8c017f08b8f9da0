/*
 * Menu entry that opens the Account/DepreciationScheduleQuery.gaml query page modally with flag
 * set to 1; the LIMIT_FIXED_DEPRECIATIONPLAN_SEARCH entry opens the same page with flag 0.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Service;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{
   public class LIMIT_FIXED_DEPRECIATIONPLANMONTH_SEARCH:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject param = new HashObject();
            param["flag"] = 1;
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Account/DepreciationScheduleQuery.gaml", param); //加载查询条件页面
        }
    }

}
