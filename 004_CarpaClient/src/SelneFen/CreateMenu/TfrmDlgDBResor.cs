/*
 * Opens the restore dialog after the activation check and a check that all forms are closed, and
 * skips it if the same popup is already open.
 */
using CarpaClient;
using SelneFen.Base;
using CarpaClient.Base;
using SelneFen;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TfrmDlgDBResor : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            // The message asks the user to close every open window before restoring data.
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "数据恢复时，请先关闭所有打开的窗口！");

            RestoreDataAction action = new RestoreDataAction();
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }
}
