/*
 * Logs out by calling SystemCommon.DoLoginOut, with no checks of its own.
 */
using CarpaClient.Common;
using SelneFen.Common;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class LoginOut : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            SystemCommon.DoLoginOut();
        }
    }
}
