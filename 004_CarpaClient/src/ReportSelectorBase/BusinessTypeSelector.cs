/*
 * Sets up a report selector backed by the Web_OtherBillBusiNessType procedure. Enter-press lookups
 * are sent to ReportService.QueryBusinessType, and picks are read from one page shared by single
 * and multi-select modes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 暂估类别模板选择器
    /// </summary>
    public class BusinessTypeSelector : ReportSelectorBase
    {
        public BusinessTypeSelector()
        {
            ProceDureName = "Web_OtherBillBusiNessType";
            // Three entries are written in name=value form, stockin, stockout and stock, each set
            // to 1, beside the plain field names.
            ProceDureDataField = new string[] { "typename","flag","filter","ismore","stockin=1","stockout=1","stock=1"};
            this.SingleSelectorPage = "~/ReportSelectorBase/BusinessTypeSelector.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.QueryBusinessType(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            BusinessTypeSelectorAction action = form.Action as BusinessTypeSelectorAction;
            return action.RowData;
        }
    }
}
