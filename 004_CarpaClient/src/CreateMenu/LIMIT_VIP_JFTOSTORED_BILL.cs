/*
 * Menu entry that creates a VipCentToMoneyAction through ObjectFactory and opens it as an MDI page
 * when the submenu is executed.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.QP.Nvip;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_VIP_JFTOSTORED_BILL : BaseMenu
    {

        /// <summary>
        /// 子菜单事件
        /// </summary>
        public override void ExecuteCreatPage()
        {
            
            var _action = ObjectFactory.Create<PageAction>(typeof(VipCentToMoneyAction));
            _action.ExecuteMDI();
        }
    }
}
