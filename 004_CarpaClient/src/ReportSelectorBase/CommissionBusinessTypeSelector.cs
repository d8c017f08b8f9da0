/*
 * Sets up a report selector with four data fields, one of them fixed as isnext=1, that sends
 * Enter-press lookups to ReportService.GetCommissionBusinessType and reads picks from a single
 * shared page.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 业务类别模板选择器
    /// </summary>
    public class CommissionBusinessTypeSelector : ReportSelectorBase
    {
        public CommissionBusinessTypeSelector()
        {
            ProceDureName = "Web_CommissionBusinessTypeSelector";
            ProceDureDataField = new string[] { "typename", "filter", "typeid", "isnext=1" };
            this.SingleSelectorPage = "~/ReportSelectorBase/CommissionBusinessTypeSelector.gaml";
             // Both modes share the single page, so GetSelectorSelectedData casts to one action
             // type without checking IsMore.
             MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetCommissionBusinessType(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            CommissionBusinessTypeSelectorAction action = form.Action as CommissionBusinessTypeSelectorAction;
            return action.RowData;
        }
    }
}
