/*
 * Menu entry that opens the Account/QuerySubsidiaryLedger.gaml query page modally through
 * PageManager.ShowModal, without any parameters.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_DETAIL_LEDGER:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Account/QuerySubsidiaryLedger.gaml");
        }
    }
}
