/*
 * Creates BorrowLendQtyInputAction and runs it with ExecuteModal;
 * LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST starts the same action type.
 */
using CarpaClient.Plug;
using CarpaClient.LendBorrow;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_LENDBORROW_DETAILS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyInputAction));

            act.ExecuteModal();
        }
    }
}
