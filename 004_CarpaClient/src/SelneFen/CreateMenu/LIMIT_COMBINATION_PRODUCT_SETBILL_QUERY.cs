/*
 * Menu entry whose ExecuteCreatPage has ObjectFactory build a PageAction for the
 * CombinationProductSetAction type and runs it at once with ExecuteMDI; the class keeps no state
 * between calls.
 */
using CarpaClient.Sale;
using CarpaClient.Plug;
using SelneFen.Sale;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 可组合商品套装
    /// </summary>
    public class LIMIT_COMBINATION_PRODUCT_SETBILL_QUERY : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction pageAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CombinationProductSetAction));
            pageAction.ExecuteMDI();
        }
    }
}
