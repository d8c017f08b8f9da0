/*
 * Menu entry that creates the borrow-back bill action by type and opens it as an MDI page.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Plug;

    public class LIMIT_BORROWBACK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.BorrowBackBillAction)).ExecuteMDI();
        }
    }
}
