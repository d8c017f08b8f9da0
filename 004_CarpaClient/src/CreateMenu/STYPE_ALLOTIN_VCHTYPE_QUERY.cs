/*
 * Runs StypeMoveQueryInputAction through ActionFormEvent.doExecuteModalClose with type "1".
 * STYPE_ALLOTOUT_VCHTYPE_QUERY uses the same action with type "0", so this value alone tells the
 * two menu items apart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class STYPE_ALLOTIN_VCHTYPE_QUERY : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject frmInputObject = new Carpa.Collections.HashObject();
            frmInputObject["type"] = "1";
            new ActionFormEvent().doExecuteModalClose(ObjectFactory.Create<PageAction>(typeof(StypeMoveQueryInputAction)), frmInputObject, _Form);
        }
    }
}
