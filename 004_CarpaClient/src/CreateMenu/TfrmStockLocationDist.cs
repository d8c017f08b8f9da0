/*
 * Runs two dialogs before opening the StockLocationDist report. The first is a modal warehouse
 * input page whose selector uses mode "konestop" with usesl=1, and the second is a group query
 * shown by MyQueryAction.GroupShow. The second dialog's Ok handler is attached before GroupShow is
 * called and captures both the first dialog's result and the report action. The report is built
 * only inside that second handler.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using CarpaClient.Common;
    using CarpaClient.Report;
    using CarpaClient.Report.ReportPage;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    internal class TfrmStockLocationDist : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction iaction = new InputBasePageAction();
            InputMode mode = new InputMode();
            iaction.Form.Ktype.ModeName = "konestop";
            iaction.Form.Ktype.Mode = GraspSelectorManager.FindSelector(iaction.Form.Ktype.TypeName, iaction.Form.Ktype.ModeName);
            
            iaction.Form.Ktype.Mode.Param["usesl"] = "1";
            mode.Units.Add(InputUnit.Ktype);
            iaction.PageParams["mode"] = mode;
            iaction.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject temp = iaction.result;
                // The warehouse is required: an empty or "00000" ktypeid passes a true condition
                // to UIUtils.CheckError.
                UIUtils.CheckError((temp.GetValue<string>("ktypeid") == "") || (temp.GetValue<string>("ktypeid") == "00000"), "必须填入仓库全名！");
                StockLocationDist action = new StockLocationDist();
                MyQueryAction queryAction = new MyQueryAction();
                queryAction.Form.Ok += delegate (object sender2, CancelEventArgs e2) {
                    // A reflag of -1 leaves without opening the report; other values still set the
                    // unit type and price, but only 0 and -2 open it.
                    if (queryAction.reflag == -1)
                    {
                        return;
                    }
                    action.NunitType = "0";
                    // When SysCon.SysConUserPrice is set, the price comes from GetPubPriceByLimit;
                    // otherwise it is fixed at 1, and either way it is passed on as custom3.
                    if (SysCon.SysConUserPrice)
                    {
                        action.nPubPrice = action.GetPubPriceByLimit();
                    }
                    else
                    {
                        action.nPubPrice = 1;
                    }
                    if ((queryAction.reflag == 0) || (queryAction.reflag == -2))
                    {
                        // An empty group id becomes "0", so a reflag of -2 with szGroupId "" opens
                        // the report with groupid "0".
                        queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
                        temp.CopyTo(action.PageParams);
                        action.NewGroupID = queryAction.szGroupId;
                        action.PageParams["groupmode"] = "N";
                        action.PageParams["cmode"] = "A";
                        action.PageParams["parid"] = "";
                        action.PageParams["custom2"] = "N";
                        action.PageParams["operator"] = UserInfo.UserID;
                        action.PageParams["custom3"] = action.nPubPrice;
                        action.PageParams["ordid"] = action.NunitType;
                        action.PageParams["groupid"] = action.NewGroupID;
                        action.ExecuteMDI();
                    }
                };
                string item = string.Empty;
                queryAction.GroupShow(ref item, true, "H", 0);
            };
            iaction.ExecuteModal();
        }
    }
}
