/*
 * Menu entry that opens the address held in SysData.ttydemourl in a new browser window by
 * evaluating window.open in the host page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using System.Windows.Browser;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_TTY : BaseMenu
    {
        /// <summary>
        /// 打开拓天云网页
        /// </summary>
        public override void ExecuteCreatPage()
        {
            HtmlPage.Window.Eval("window.open('" + SysData.ttydemourl + "','_blank')");                          
            return;
        }
    }
}
