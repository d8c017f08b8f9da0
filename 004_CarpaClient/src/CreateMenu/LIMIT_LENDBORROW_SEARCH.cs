/*
 * Menu entry that opens the lend/borrow history filter as a modal dialog, not an MDI page.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Plug;

    public class LIMIT_LENDBORROW_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.LendBorrow.BorrowLendHistoryFilterAction)).ExecuteModal();
        }
    }
}
