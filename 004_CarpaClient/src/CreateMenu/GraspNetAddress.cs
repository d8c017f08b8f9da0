/*
 * Menu command that, like the club entry, only sends the browser to one fixed web address.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class GraspNetAddress : BaseMenu
    {
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            BrowserUtils.Navigate("http://www.vendor.example/");
        }
    }
}
