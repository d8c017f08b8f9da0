/*
 * Menu entry whose ExecuteCreatPage has ObjectFactory build a PageAction for the
 * Ac_VoucherCommonlyTempAction type and runs it at once with ExecuteMDI; the class keeps no state
 * between calls.
 */
using CarpaClient.AC;
using CarpaClient.Plug;
using SelneFen.AC;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 常用凭证模板
    /// </summary>
    public class LIMIT_ACCOUNT_COMMONTEMPLATES_VIEW:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction pageAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(Ac_VoucherCommonlyTempAction));
            pageAction.ExecuteMDI();
        }
    }
}
