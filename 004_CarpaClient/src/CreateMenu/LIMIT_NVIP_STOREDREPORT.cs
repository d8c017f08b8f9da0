/*
 * Menu entry that creates an NVipStoredConsumeInputAction through ObjectFactory and shows it as a
 * modal page when the submenu is executed.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Nvip;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_NVIP_STOREDREPORT : BaseMenu
    {

        /// <summary>
        /// 子菜单事件
        /// </summary>
        public override void ExecuteCreatPage()
        {

            var _action = ObjectFactory.Create<PageAction>(typeof(NVipStoredConsumeInputAction));
            _action.ExecuteModal();

        }
    }
}
