/*
 * Same flow as LIMIT_LENDBORROW_DETAILS: BorrowLendQtyInputAction runs with ExecuteModal and no
 * parameters, so both menu items start it identically.
 */
using CarpaClient.Plug;
using CarpaClient.LendBorrow; 
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyInputAction));

            act.ExecuteModal();
        }
    }
}
