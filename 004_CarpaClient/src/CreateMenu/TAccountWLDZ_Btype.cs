/*
 * Opens the contact reconciliation report for units. A modal condition page is shown first, asking
 * for unit, employee and a begin/end range without bill data. When that page raises Ok, its result
 * is merged into a new report's parameters and the report opens as an MDI window.
 */
using System;
using CarpaClient.Reportp;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using Carpa.Net;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 往来业务对账(单位)目录
    /// </summary>
    public class TAccountWLDZ_Btype : BaseMenu
    {
        /// <summary>
        /// 执行创建
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var mode = new InputMode
            {
                DataMode = InputDataMode.NoBill,
                Units =
                {
                     InputUnit.Unit,
                     InputUnit.Employee,
                     InputUnit.BeginEnd
                },
                ModeName = { { "Etype", "etypenoclass" }},
                AutoLable = false
            };
            var action = new InputBasePageAction();
            action.PageParams["mode"] = mode;
            // Restricts the voucher type list to the "FB" list type used for reconciliation state.
            action.Form.Vtype.ListType = "FB";//往来对账状态类型
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var report = new ContactAccountReport
                {
                    PageParams = { { "cmode", "S"},{"firstopen",1} }
                };
                // The fixed "cmode" and "firstopen" values are set first, and then the user's
                // condition result is copied into the same parameter set.
                action.result.CopyTo(report.PageParams);
                report.ExecuteMDI();
            };
        }
    }
}
