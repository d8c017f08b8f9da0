/*
 * Menu command that creates an AccountCredenceBillAction through ObjectFactory and opens it with
 * ExecuteMDI, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_ACCOUNT_CREDENCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(AccountCredenceBillAction), new object[0]).ExecuteMDI();
        }
    }
}
