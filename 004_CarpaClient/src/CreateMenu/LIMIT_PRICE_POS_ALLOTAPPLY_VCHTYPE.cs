/*
 * Builds PosAllotApplyQueryConditionAction through ObjectFactory and runs it with ExecuteModal
 * when this menu item's page is created.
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
    public class LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            // The action gets no PageParams and no parent form before it is shown.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyQueryConditionAction));
            act.ExecuteModal();
            
        }
    }
}
