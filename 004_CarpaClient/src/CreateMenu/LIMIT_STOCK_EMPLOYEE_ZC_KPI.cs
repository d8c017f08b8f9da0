/*
 * Runs loadedGoodsKPI_InputAction from the Logistics namespace through
 * ActionFormEvent.doExecuteModal with the menu's _Form.
 */
using CarpaClient.Plug;
using CarpaClient.Logistics;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_EMPLOYEE_ZC_KPI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_InputAction)), _Form);
        }
    }
}
