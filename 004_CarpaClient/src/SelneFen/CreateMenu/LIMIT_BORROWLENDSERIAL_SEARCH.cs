/*
 * Menu entry whose ExecuteCreatPage builds a LendSerialDealInputAction page action through
 * ObjectFactory and hands it, with the menu's _Form, to doExecuteModal on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Serial;
using CarpaClient.Plug;
using SelneFen.Serial;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 借序列号追踪表
    /// </summary>
    public class LIMIT_BORROWLENDSERIAL_SEARCH:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(LendSerialDealInputAction)),this._Form);
        }
    }
}
