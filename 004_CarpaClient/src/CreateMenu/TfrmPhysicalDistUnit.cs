/*
 * Opens a physical distribution report after the user picks a group in a query dialog. The Ok
 * handler is attached before GroupShow shows the dialog. The handler sets a fixed unit type of "0"
 * and price level 1, fills PageParams from the chosen group, and opens the report with ExecuteMDI.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Report.ReportPage;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TfrmPhysicalDistUnit : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PhysicalDistUnit formAction = new PhysicalDistUnit();
            MyQueryAction queryAction = new MyQueryAction();

            queryAction.Form.Ok += (sender2, e2) =>
            {
                // A reflag of -1 stops here, and no report is opened.
                if (queryAction.reflag == -1)
                {
                    return;
                }

                formAction.NunitType = "0";
                // The price level is always 1 here, whatever the user price setting.
                formAction.nPubPrice = 1;
                // Only reflag 0 or -2 opens the report. Other values do nothing after setting the
                // unit type and price.
                if (queryAction.reflag == 0 || queryAction.reflag == -2)
                {
                    // An empty group id becomes "0", so the report always gets a non-empty
                    // groupid.
                    queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
                    formAction.NewGroupID = queryAction.szGroupId;
                    #region
                    formAction.PageParams["groupmode"] = "N";
                    formAction.PageParams["cmode"] = "A";
                    formAction.PageParams["parid"] = "";
                    formAction.PageParams["custom2"] = "N";
                    formAction.PageParams["operator"] = UserInfo.UserID;
                    formAction.PageParams["custom3"] = formAction.nPubPrice;
                    formAction.PageParams["ordid"] = formAction.NunitType;
                    formAction.PageParams["groupid"] = formAction.NewGroupID;
                    #endregion
                    formAction.ExecuteMDI();
                }
            };

            string szGroupId = string.Empty;
            queryAction.GroupShow(ref szGroupId, true, "G");
        }
    }
}
