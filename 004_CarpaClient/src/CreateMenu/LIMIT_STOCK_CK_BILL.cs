/*
 * Runs QueryOutStockProgress_InputAction through ActionFormEvent.doExecuteModal, passing the
 * menu's _Form and no input hash object.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_CK_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QueryOutStockProgress_InputAction)), _Form);
        }
    }
}
