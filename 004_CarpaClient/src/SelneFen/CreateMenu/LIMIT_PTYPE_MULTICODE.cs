/*
 * Menu entry whose ExecuteCreatPage builds a PTypeDbmSetAction page action through ObjectFactory
 * and hands it, with the menu's _Form, to doExecuteMDI, not doExecuteModal, on a new
 * ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Plug;
using SelneFen.PriceProtect;
using CarpaClient.PriceProtect;
using Carpa.Collections;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 多条码设置查询
    /// </summary>
    public class LIMIT_PTYPE_MULTICODE:BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PTypeDbmSetAction)), this._Form);
        }
    }
}
