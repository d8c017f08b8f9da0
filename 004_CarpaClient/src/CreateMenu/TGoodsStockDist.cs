/*
 * Opens a goods stock distribution report after the user picks a group in a query dialog. An Ok
 * handler is attached to the query form first, and then GroupShow shows the dialog. When the
 * dialog is confirmed, the handler reads the query's reflag and szGroupId, sets the unit type and
 * price level on the report action, and fills its PageParams. It then opens the report with
 * ExecuteMDI.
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

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    class TGoodsStockDist : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            GoodsStockDist formAction = new GoodsStockDist();
            MyQueryAction queryAction = new MyQueryAction();

            // The handler must be attached before GroupShow runs, so that it is in place when the
            // dialog is confirmed.
            queryAction.Form.Ok += (sender2, e2) =>
            {
                // A reflag of -1 stops here, and no report is opened.
                if (queryAction.reflag == -1)
                {
                    return;
                }
                else
                {
                    // The unit type is always "0". The price level comes from GetPubPriceByLimit
                    // only when the SysConUserPrice setting is on; otherwise it is 1.
                    formAction.NunitType = "0";
                    if (CarpaClient.SysCon.SysConUserPrice == true)
                    {
                        formAction.nPubPrice = formAction.GetPubPriceByLimit();
                    }
                    else
                    {
                        formAction.nPubPrice = 1;
                    }
                    // Only reflag 0 or -2 opens the report. Any other value sets the unit type and
                    // price but shows nothing.
                    if (queryAction.reflag == 0 || queryAction.reflag == -2)
                    {
                        // An empty group id becomes "0". For example, "" becomes "0", and "00012"
                        // stays as it is.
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
                }
            };

            // This local is passed by ref to GroupShow. The handler reads queryAction.szGroupId,
            // not this variable.
            string szGroupId = string.Empty;
            queryAction.GroupShow(ref szGroupId, true, "G");
        }
    }
}
