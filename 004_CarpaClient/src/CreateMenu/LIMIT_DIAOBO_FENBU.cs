/*
 * Creates AllotDistQueryInputAction via ObjectFactory and runs it with ExecuteModal when the menu
 * page is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stock;

using SelneFen.Stock;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_DIAOBO_FENBU : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            // No PageParams are set and no parent form is passed, unlike the menu items that go
            // through ActionFormEvent.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryInputAction));
            act.ExecuteModal();
            
        }
    }
}
