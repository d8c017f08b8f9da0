/*
 * Menu entry that opens the document management main page, DocManagementMain.gaml, as an ordinary
 * page through PageManager.ShowPage.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Galbenia.Common;

namespace CarpaClient.CreateMenu
{
    public class DocManagement : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowPage("~/DocManagement/DocManagementMain.gaml");
        }
    }
}
