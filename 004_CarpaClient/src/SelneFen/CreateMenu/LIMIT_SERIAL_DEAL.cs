/*
 * Menu entry whose ExecuteCreatPage builds a SerialDealInputAction page action through
 * ObjectFactory and hands it, with the menu's _Form, to doExecuteModal on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Serial;
using CarpaClient.Plug;
using SelneFen.Serial;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 序列号处理表
    /// </summary>
    public class LIMIT_SERIAL_DEAL:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
           new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SerialDealInputAction)),this._Form);
        }
    }
}
