/*
 * Menu entry that passes a HashObject query, a Stype_PmPriceInfoInputAction page action and the
 * menu's _Form to doExecuteModal on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.PriceInfo;
using SelneFen.PriceInfo;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 分店限价管理
    /// </summary>
    public class LIMIT_STYPE_PRICE_MANAGE_INFO : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Only resel is preset, to "0"; unlike LIMIT_PRICE_MANAGE_INFO, no sort, filter or
            // range keys go into the query.
            IHashObject qsh = new HashObject();
            qsh["resel"] = "0";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(Stype_PmPriceInfoInputAction)), qsh, this._Form);
        }
    }
}
