/*
 * Menu entry that opens the link manager page. The guestid parameter is empty for users with query
 * right 412 or user ID "00000", and otherwise holds the current user's ID; it is set before
 * ExecuteMDI.
 */
using System.Windows.Controls;
using CarpaClient.Crm;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class Tfrmlinkmanager : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            FrmLinkManager  frmlinkmanager  = new FrmLinkManager ();
            if (LimitUtils.Limit(412, OperatorLimit.Query)||UserInfo.UserID=="00000")
            {
                frmlinkmanager.PageParams["guestid"] = "";
            }
            else
            {
                frmlinkmanager.PageParams["guestid"] = UserInfo.UserID;
            }

            frmlinkmanager.ExecuteMDI();
        }
    }
}
