/*
 * Menu entry that creates a DocDownloadAction through ObjectFactory and shows it modally with
 * ExecuteModal instead of opening a page path directly.
 */
using CarpaClient.Help;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class SystemHelp : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction PT = ObjectFactory.Create<PageAction>(typeof(DocDownloadAction));
            PT.ExecuteModal();
        }
    }
}
