/*
 * Sets up a report selector that sends only filter and ismore, looks up Enter-press input with
 * ReportService.GetSalePlan, and reads the pick from one page shared by both modes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 销售计划模板选择器
    /// </summary>
    public class SalePlanSelector : ReportSelectorBase
    {
        public SalePlanSelector()
        {
            ProceDureName = "Web_SalePlanSelector";
            ProceDureDataField = new string[] { "filter", "ismore" };
            this.SingleSelectorPage = "~/ReportSelectorBase/SalePlanSelector.gaml";
            // MoreSelectorPage is set to the same page, so GetSelectorSelectedData stays valid in
            // either mode with one action type.
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetSalePlan(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            SalePlanSelectorAction action = form.Action as SalePlanSelectorAction;
            return action.RowData;
        }
    }
}
