/*
 * Menu entry that opens the shared lend/borrow search action as an MDI page. Its PageParams set
 * type and inputtype to "Lend", mode to 1 and an empty filt.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Plug;

    public class LIMIT_LEND_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.LendBorrow.LendBorrowSearchAction));
            action.PageParams["type"] = "Lend";
            action.PageParams["inputtype"] = "Lend";
            action.PageParams["mode"] = 1;
            action.PageParams["filt"] = "";
            action.ExecuteMDI();
        }
    }
}
