/*
 * Menu entry that creates a UserConfigBaseAction and sets PageParams "type" to "timework" before
 * calling ExecuteMDI, so the parameter is in place when the page opens.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Common;
using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 设置绑定数据
    /// </summary>
    public class LIMIT_TIMEWORK_DATABIND_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction Pageaction = ObjectFactory.Create<PageAction>(typeof(UserConfigBaseAction));
            Pageaction.PageParams["type"]="timework";
            Pageaction.ExecuteMDI();
        }
    }
}
