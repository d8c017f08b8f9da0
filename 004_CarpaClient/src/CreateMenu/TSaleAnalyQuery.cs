/*
 * Opens the sales analysis report. A modal condition page collects goods, warehouse, unit and
 * employee filters. On Ok, the result is copied into QrySaleAnaly's parameters, which are then
 * keyed by the menu's "@cmode" before the report opens as an MDI window.
 */
using System;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using CarpaClient.Report;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 销售统计分析
    /// </summary>
    class TSaleAnalyQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            TBrCondSaleAnalyAction action = new TBrCondSaleAnalyAction();
            InputMode mode = new InputMode { DataMode = InputDataMode.NoBill, Units = { InputUnit.Ptype, InputUnit.Warehouse, InputUnit.Unit, InputUnit.Employee }, Lable = { InputUnit.EndDate, InputUnit.Ptype, InputUnit.Warehouse, InputUnit.Unit, InputUnit.Employee } };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                QrySaleAnaly action1 = new QrySaleAnaly();
                IHashObject pdata = action.result;
                pdata.CopyTo(action1.PageParams);
                string szq = ExecuteParam.GetValue<string>("@cmode");
                // "p" selects the goods id. Every other code, including a missing one, selects the
                // unit id. For example, with "@cmode" "b", "sztypeid" gets the copied "btypeid"
                // value.
                action1.PageParams["sztypeid"] = action1.PageParams.GetValue<string>(szq == "p" ? "ptypeid" : "btypeid");
                action1.PageParams["mode"] = szq;
                action1.PageParams["operator"] = UserInfo.UserID;
                action1.ExecuteMDI();
            };
            // The Ok handler is attached before the modal condition page is shown.
            action.ExecuteModal();
        }
    }
}
