/*
 * Menu entry that creates the lend bill action by type and opens it as an MDI page.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Plug;

    public class LIMIT_LEND : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SelneFen.Vch.LendBillAction)).ExecuteMDI();
        }
    }
}
