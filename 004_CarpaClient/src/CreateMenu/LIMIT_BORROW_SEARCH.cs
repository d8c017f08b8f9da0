/*
 * Menu entry that opens the shared lend/borrow search action as an MDI page. Its PageParams set
 * type and inputtype to "Borrow", mode to 1 and an empty filt before it opens.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Plug;

    public class LIMIT_BORROW_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.LendBorrow.LendBorrowSearchAction));
            action.PageParams["type"] = "Borrow";
            action.PageParams["inputtype"] = "Borrow";
            action.PageParams["mode"] = 1;
            action.PageParams["filt"] = "";
            action.ExecuteMDI();
        }
    }
}
