/*
 * Menu entry whose ExecuteCreatPage builds a RemotePriceAction page action through ObjectFactory
 * and hands it, with the menu's _Form, to doExecuteMDI on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.PriceProtect;
using CarpaClient.Plug;
using SelneFen.PriceProtect;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 远程申请促销价格
    /// </summary>
    public class LIMIT_SALE_PROMOTION_PRICE:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(RemotePriceAction)),this._Form);
        }
    }
}
