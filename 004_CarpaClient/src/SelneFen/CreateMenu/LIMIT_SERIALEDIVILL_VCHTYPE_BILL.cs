/*
 * Menu entry whose ExecuteCreatPage builds a SerialEdiBillAction page action through ObjectFactory
 * and hands it, with the menu's _Form, to doExecuteMDI on a new ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Serial;
using CarpaClient.Plug;
using SelneFen.Serial;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// OEM序列号进出单
    /// </summary>
    public class LIMIT_SERIALEDIVILL_VCHTYPE_BILL : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SerialEdiBillAction)), this._Form);
        }
    }
}
