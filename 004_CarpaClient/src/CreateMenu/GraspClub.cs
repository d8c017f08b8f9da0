/*
 * Menu command that only sends the browser to one fixed web address through BrowserUtils.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class GraspClub : BaseMenu
    {
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            BrowserUtils.Navigate("http://club.vendor.example/");
        }
    }
}
