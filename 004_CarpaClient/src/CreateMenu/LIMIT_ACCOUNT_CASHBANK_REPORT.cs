/*
 * Menu command: ExecuteCreatPage builds a QueryCashBankConditionInputAction through ObjectFactory
 * with no constructor arguments and runs it with ExecuteModal.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_ACCOUNT_CASHBANK_REPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QueryCashBankConditionInputAction), new object[0]).ExecuteModal();
        }
    }
}
