/*
 * Runs the activation check, then opens UpdateOldDataAction modally with the cmode page parameter
 * set to "7X".
 */
using CarpaClient;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TUpdate7X : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UpdateOldDataAction action = new UpdateOldDataAction();
            // TUpdatePJ uses the same action and differs only in this value.
            action.PageParams["cmode"] = "7X";
            action.ExecuteModal();
        }
    }
}
