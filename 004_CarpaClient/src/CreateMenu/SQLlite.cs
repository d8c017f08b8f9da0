/*
 * Menu entry that opens the Test/SQLiteDemo/SSaleBill.gaml page as an ordinary page through
 * PageManager.ShowPage.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class SQLlite : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Test/SQLiteDemo/SSaleBill.gaml");
        }
    }
}
