/*
 * Runs BorrowLendBillDraftInputAction through ActionFormEvent.doExecuteModal with the menu's _Form
 * and no input hash object.
 */
using CarpaClient.Plug;
using CarpaClient.LendBorrow;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKREPORT_LENDBILLDRAFT_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BorrowLendBillDraftInputAction)),  _Form);
        }
    }
}
