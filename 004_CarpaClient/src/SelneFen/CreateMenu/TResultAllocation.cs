/*
 * Menu entry for ResultAllocationAction. A single-record, no-bill input dialog asks for date,
 * etype, ktype and astype. On Ok the result gets the current user under "operator" and an "lpower"
 * flag, and then the page opens as an MDI window.
 */
using CarpaClient;
using CarpaClient.Report;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using CarpaClientScheme.Input;
using SelneFen.Common;
using SelneFen;
using CarpaClient.CreateMenu;
using CarpaClient.Common;

namespace SelneFen.CreateMenu
{
    internal class TResultAllocation : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.Units.Add(InputUnit.Unit_Date);
            mode.Units.Add(InputUnit.Unit_Etype);
            mode.Units.Add(InputUnit.Unit_Ktype);
            mode.Units.Add(InputUnit.Unit_Astype);
            mode.DataMode = InputDataMode.Single;
            mode.BillMode = InputBillMode.NoBill;
            inputAction.PageParams["mode"] = mode;
            inputAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = inputAction.result;
                result["operator"] = UserInfo.UserID;
                ResultAllocationAction refReport = new ResultAllocationAction();
                refReport.PageParams = result;
                // lpower is 1 when Limit grants query right 428 and 0 otherwise. Here the right
                // only feeds the page and does not block it, and Limit gets 0 as its last argument
                // where the menu checks pass 1.
                refReport.PageParams["lpower"] = LimitUtils.Limit(428, CarpaServer.Common.Proxy.OperatorLimit.Query, 0) ? 1 : 0;
                refReport.ExecuteMDI();
            });
            inputAction.ExecuteModal();
        }
    }
}
