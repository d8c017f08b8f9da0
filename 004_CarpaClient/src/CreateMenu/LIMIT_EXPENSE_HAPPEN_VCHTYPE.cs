/*
 * Menu command that creates an ExpenseHappenBillAction through ObjectFactory and opens it with
 * ExecuteMDI, with no page parameters set.
 */
using SelneFen.Vch;
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_EXPENSE_HAPPEN_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(ExpenseHappenBillAction), new object[0]).ExecuteMDI();
        }
    }
}
