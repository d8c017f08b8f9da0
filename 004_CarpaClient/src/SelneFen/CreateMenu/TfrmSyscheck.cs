/*
 * Opens the system check dialog once all forms are closed, and never opens a second copy. The
 * message mentions changing operators, and no activation check is made.
 */
using CarpaClient;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using SelneFen.Other;
using SelneFen;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TfrmSyscheck : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "更换操作员前，请先关闭所有打开的窗口！");

            SysCheckAction action = new SysCheckAction();
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }
}
