/*
 * Menu command that creates an ExpenseBillAction through ObjectFactory and opens it with
 * ExecuteMDI, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_EXPENSE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(ExpenseBillAction), new object[0]).ExecuteMDI();
        }
    }
}
