/*
 * Menu entry whose ExecuteCreatPage builds an AlarmAction page action through ObjectFactory and
 * hands it, with the menu's _Form, to doExecuteModal on a new CarpaClient.ActionFormEvent.
 */
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// PC店铺自动报警图
    /// </summary>
    public class LIMIT_SYSTEM_AUTO_ALERM_MENU : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new CarpaClient.ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(AlarmAction)),this._Form);
        }
    }
}
