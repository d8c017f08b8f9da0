/*
 * Menu entry that runs AppUtilsClient.CheckActiveThrowMessage and then opens the user limit page
 * as a modal dialog.
 */
using CarpaClient.Base;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class TUserAndLimit : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            new UserLimitAction().ExecuteModal();
        }
    }
}
