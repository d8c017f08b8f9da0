/*
 * Menu entry that opens Account/FixedAssetsDepreciationChange.gaml as a modal dialog through
 * PageManager.ShowModal, passing it no parameters at all.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{

   public class LIMIT_DEPRECIATION_TYPECHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Account/FixedAssetsDepreciationChange.gaml");
        }
    }

}
