/*
 * Menu entry whose ExecuteCreatPage has ObjectFactory build a PageAction for the
 * CombinationSaleBillAction type and runs it at once with ExecuteMDI; the class keeps no state
 * between calls.
 */
using CarpaClient.Vch;
using CarpaClient.Plug;
using SelneFen.Vch;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 组合拆卸单
    /// </summary>
    public class LIMIT_COMBSET_OUTORDERBILL_INPUT : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction pageAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CombinationSaleBillAction));
            pageAction.ExecuteMDI();
        }

    }
}
