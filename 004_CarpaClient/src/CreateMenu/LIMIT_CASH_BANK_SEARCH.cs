/*
 * Menu command that builds an AccountBankQueryCondtionAction through ObjectFactory and runs it
 * with ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_CASH_BANK_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(AccountBankQueryCondtionAction), new object[0]).ExecuteModal();
        }
    }
}
