/*
 * Menu entry that opens the Test/TestClock.gaml page as an ordinary page through
 * PageManager.ShowPage.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class TestClock : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Test/TestClock.gaml");
        }
    }
}
