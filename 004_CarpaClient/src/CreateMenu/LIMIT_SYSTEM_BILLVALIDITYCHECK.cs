/*
 * Menu entry that opens the Service/CheckBillInput.gaml page as a modal dialog through
 * PageManager.ShowModal, with no parameters passed in.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{


    public class LIMIT_SYSTEM_BILLVALIDITYCHECK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Service/CheckBillInput.gaml");
        }
    }
}
