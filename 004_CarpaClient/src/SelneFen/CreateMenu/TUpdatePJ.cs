/*
 * Follows the same flow as TUpdate7X but sets cmode to "PJ", so one UpdateOldDataAction serves
 * both menu entries.
 */
using CarpaClient;
using SelneFen;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TUpdatePJ : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UpdateOldDataAction action = new UpdateOldDataAction();
            action.PageParams["cmode"] = "PJ";
            action.ExecuteModal();
        }
    }
}
