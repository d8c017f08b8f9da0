/*
 * Creates PerformanceDistributionCXInputAction through ObjectFactory and shows it modally through
 * ActionFormEvent.doExecuteModal with the inherited _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_YEJI_FENPEI_SUM:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXInputAction)), _Form);
        }
    }
}
