/*
 * Menu command that creates a MoneyChangeBillAction through ObjectFactory and opens it with
 * ExecuteMDI, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_MONEY_CHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(MoneyChangeBillAction), new object[0]).ExecuteMDI();
        }
    }
}
