/*
 * Menu entry that opens the guest list page. The createid parameter is empty for users with query
 * right 411 or user ID "00000", and holds the current user's ID for everyone else.
 */
using System.Windows.Controls;
using CarpaClient.Crm;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class Tfrmguest : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            FrmGuest  frmguest = new FrmGuest();

            if (LimitUtils.Limit(411, OperatorLimit.Query) || UserInfo.UserID == "00000")
            {
                frmguest.PageParams["createid"] = "";
            }
            else
            {
                frmguest.PageParams["createid"] = UserInfo.UserID;
            }
            frmguest.ExecuteMDI();
        }
    }
}
