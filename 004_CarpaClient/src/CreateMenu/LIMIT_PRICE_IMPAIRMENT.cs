/*
 * Menu entry that opens the Account/ProvisionForImpairment.gaml page as a modal dialog through
 * PageManager.ShowModal, passing no parameters.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{

    public class LIMIT_PRICE_IMPAIRMENT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Account/ProvisionForImpairment.gaml");
        }
    }

}
