/*
 * Acts as a menu entry: when its page is created, it opens the file upload and download page as a
 * modal dialog.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

using CarpaClient.Plug;
using CarpaClient;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_FILE_UPLOADDOWN_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FileUploadDownAction));
            action.ExecuteModal();
        }
    }
}
