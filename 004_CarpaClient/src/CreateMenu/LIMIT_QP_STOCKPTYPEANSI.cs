/*
 * Hands a new StockPtypeAnsiInputAction and the menu's _Form to ActionFormEvent.doExecuteModal,
 * using the overload that takes no input hash object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_QP_STOCKPTYPEANSI : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(StockPtypeAnsiInputAction)), _Form);
        }
    }
}
