/*
 * Menu entry that opens a fixed web address in a new browser window by evaluating a window.open
 * script in the host page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using System.Windows.Browser;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_YYZX : BaseMenu
    {
        /// <summary>
        /// 打开应用中心网页
        /// </summary>
        public override void ExecuteCreatPage()
        {
            HtmlPage.Window.Eval("window.open('http://www.appvendor.example/APPCenter','_blank')");
            return;
        }
    }
}
