/*
 * Menu command that builds an Ac_VoucherCashFlowConditionAction through ObjectFactory and shows it
 * with ExecuteModal, passing no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_ACREPORT_CASHFLOW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Ac_VoucherCashFlowConditionAction), new object[0]).ExecuteModal();
        }
    }
}
