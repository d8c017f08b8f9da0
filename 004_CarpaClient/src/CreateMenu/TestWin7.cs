/*
 * Menu entry that moves to Test/Win7/MainPage.xaml with PageManager.Navigate, not ShowPage or
 * ShowModal.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class TestWin7 : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.Navigate("~/Test/Win7/MainPage.xaml");
        }
    }
}
