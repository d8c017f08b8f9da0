/*
 * Menu entry that opens the Help/MediaPage.xaml page non-modally, the same target that the Help
 * menu entry opens.
 */
using CarpaClient.Help;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class SystemMovieHelp : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowPage("~/Help/MediaPage.xaml");
        }
    }
}
