/*
 * Menu entry that opens the Help/MediaPage.xaml page non-modally; the SystemMovieHelp entry opens
 * the same page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{
    public class Help : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowPage("~/Help/MediaPage.xaml");
        }
    }
}
