/*
 * Menu entry whose ExecuteCreatPage builds a SerialGzAction page action through ObjectFactory and
 * hands it, with the menu's _Form, to doExecuteMDI on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Serial;
using CarpaClient.Plug;
using SelneFen.Serial;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 序列号跟踪查询
    /// </summary>
    public class LIMIT_SERIAL_SEARCH:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SerialGzAction)),this._Form);
        }

    }
}
