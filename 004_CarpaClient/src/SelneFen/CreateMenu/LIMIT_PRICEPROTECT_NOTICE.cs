/*
 * Menu entry whose ExecuteCreatPage builds a PriceProtectInputAction page action through
 * ObjectFactory and hands it, with the menu's _Form, to doExecuteModal on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.PriceProtect;
using CarpaClient.Plug;
using SelneFen.PriceProtect;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 价格保护通知
    /// </summary>
    public class LIMIT_PRICEPROTECT_NOTICE:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PriceProtectInputAction)),this._Form);
        }

    }
}
