/*
 * Menu entry that creates a J_OrderVchConditionInputAction through ObjectFactory, tags it with
 * type "buy" and runs it with ExecuteModal.
 */
using CarpaClient;
using CarpaClient.Vch;
using SelneFen.Vch;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 订货单查询
    /// </summary>
    public class LIMIT_BUYORDER_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(J_OrderVchConditionInputAction));
            // The key is set before ExecuteModal so the action already holds it when it runs;
            // LIMIT_BUY_ORDER_ALERM passes the same value.
            oAction.PageParams["type"] = "buy";
            oAction.ExecuteModal();
        }
    }
}
