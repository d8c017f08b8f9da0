/*
 * Menu entry whose ExecuteCreatPage has ObjectFactory build a PageAction for the
 * AppraisalInStockBillAction type and runs it at once with ExecuteMDI; the class keeps no state
 * between calls.
 */
using CarpaClient.Plug;
using SelneFen.Vch;
using CarpaClient.Vch;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 查询评估入库单
    /// </summary>
    public class LIMIT_BUYBILL_TEMPESSTORAGEBILL : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction pageAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AppraisalInStockBillAction));
            pageAction.ExecuteMDI();
        }
    }
}
