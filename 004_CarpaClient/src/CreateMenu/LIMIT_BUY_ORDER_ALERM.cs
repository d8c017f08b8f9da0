/*
 * Menu entry that creates a J_OrderAlermConditionInputAction through ObjectFactory, sets its type
 * parameter to "buy" and runs it with ExecuteModal.
 */
using CarpaClient;
using CarpaClient.Vch;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 订货单过期提前提醒
    /// </summary>
    public class LIMIT_BUY_ORDER_ALERM : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(J_OrderAlermConditionInputAction));
            // Set before ExecuteModal so the action sees it when it opens; it matches the value
            // LIMIT_BUYORDER_SEARCH passes.
            oAction.PageParams["type"] = "buy";
            oAction.ExecuteModal();
        }
    }
}
