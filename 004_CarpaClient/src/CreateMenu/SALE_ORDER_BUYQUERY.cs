/*
 * Opens SaleOrderQueryBuyConditionAction modally. "type" = "buy" is placed in its PageParams
 * before the action's own ExecuteModal call, and neither ActionFormEvent nor _Form is used.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购订单查询(old)
    /// </summary>
    public class SALE_ORDER_BUYQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction ac = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(
                typeof(SaleOrderQueryBuyConditionAction));
            ac.PageParams["type"] = "buy";
            ac.ExecuteModal();
        }
    }
}
