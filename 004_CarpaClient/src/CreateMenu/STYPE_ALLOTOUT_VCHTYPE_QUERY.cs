/*
 * Runs StypeMoveQueryInputAction through ActionFormEvent.doExecuteModalClose with type "0". The
 * allot-in menu item differs only by passing "1" for the same key.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class STYPE_ALLOTOUT_VCHTYPE_QUERY : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject hashparam = new Carpa.Collections.HashObject();
            hashparam["type"] = "0";
            new ActionFormEvent().doExecuteModalClose(ObjectFactory.Create<PageAction>(typeof(StypeMoveQueryInputAction)), hashparam, _Form);
        }
    }
}
