/*
 * Sets up a report selector that reads no other form value. It sends only the filter and ismore
 * fields, looks up Enter-press input through ReportService.GetBeyondYearScheme, and reads the pick
 * from a page shared by both modes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 跨帐套方案模板选择器
    /// </summary>
    public class BeyondYearSchemeSelector : ReportSelectorBase
    {
        public BeyondYearSchemeSelector()
        {
            ProceDureName = "Web_BeyondYearSchemeSelector";
            ProceDureDataField = new string[] { "filter", "ismore" };
            this.SingleSelectorPage = "~/ReportSelectorBase/BeyondYearScheme.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetBeyondYearScheme(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            // One page serves both modes, so one action type covers either value of IsMore.
            BeyondYearSchemeAction action = form.Action as BeyondYearSchemeAction;
            return action.RowData;
        }
    }
}
