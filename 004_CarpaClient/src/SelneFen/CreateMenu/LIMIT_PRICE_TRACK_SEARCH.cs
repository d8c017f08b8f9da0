/*
 * Menu entry whose ExecuteCreatPage builds a PriceTrackInputAction page action through
 * ObjectFactory and hands it, with the menu's _Form, to doExecuteModal on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.PriceInfo;
using SelneFen.PriceInfo;
using CarpaClient.Plug;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 限价查询
    /// </summary>
    public class LIMIT_PRICE_TRACK_SEARCH : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PriceTrackInputAction)), this._Form);
        }
    }
}
