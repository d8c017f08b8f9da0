/*
 * Menu entry that opens the change-password dialog modally, unless a popup with the same form Url
 * is already open.
 */
using CarpaClient.Base;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class TfrmModifyPwd : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ModifyUserPasswordAction action = new ModifyUserPasswordAction();
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }
}
