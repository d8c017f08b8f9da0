/*
 * Menu entry that calls the activation check first and only then creates the guest type action and
 * opens it as a modal dialog.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class Tfrm_guesttype : BaseMenu
    {
        #region BaseMenu 成员

        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CarpaClient.Crm.FrmGuestTypeAction FrmGuestTypeAction = new Crm.FrmGuestTypeAction();

            FrmGuestTypeAction.ExecuteModal();
        }
        #endregion
    }
}
