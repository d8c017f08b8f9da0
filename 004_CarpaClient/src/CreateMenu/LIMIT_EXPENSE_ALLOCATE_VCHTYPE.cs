/*
 * Menu command that creates an ExpenseAllocateBillAction through ObjectFactory and opens it with
 * ExecuteMDI, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_EXPENSE_ALLOCATE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(ExpenseAllocateBillAction), new object[0]).ExecuteMDI();
        }
    }
}
