/*
 * Runs the activation check, then opens the backup dialog with the current user's database name as
 * a page parameter.
 */
using CarpaClient;
using SelneFen.Base;
using CarpaClient.Base;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TfrmDilgDBBackup : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            BackUpDataAction action = new BackUpDataAction();
            action.PageParams["database"] = UserInfo.DataBase;
            // Skips opening if a popup with the same form URL is already open, so repeated clicks
            // don't stack dialogs.
            if (Galbenia.Windows.Controls.PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }
}
