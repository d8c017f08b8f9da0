/*
 * Sets up a report selector whose single and multi-select modes share one popup page, so
 * GetSelectorSelectedData needs only one action type. Before each query, AddParams puts the form's
 * BeyondYearScheme value into the schemeid parameter. Enter-press lookups then call
 * ReportService.GetBeyondYearCurrency with editInfo as a hash object.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 跨帐套币别模板选择器
    /// </summary>
    public class BeyondYearCurrencySelector : ReportSelectorBase
    {
        public BeyondYearCurrencySelector()
        {
            ProceDureName = "Web_BeyondYearCurrencySelector";
            ProceDureDataField = new string[] {"schemeid", "filter", "ismore" };
            this.SingleSelectorPage = "~/ReportSelectorBase/BeyondYearCurrency.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetBeyondYearCurrency(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            BeyondYearCurrencyAction action = form.Action as BeyondYearCurrencyAction;
            return action.RowData;
        }

        protected override void AddParams()
        {
            base.AddParams();
         
            // schemeid is listed in ProceDureDataField and is filled from the scheme control. A
            // missing control, or a null or empty value, reaches UIUtils.CheckError with true.
            XWSelectorEdit schemeEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>("BeyondYearScheme");
            if (schemeEdit == null || string.IsNullOrEmpty((schemeEdit.Value ?? "").ToString()))
            {
                UIUtils.CheckError(true, "请选择跨帐套方案！");
            }
            this.editInfo.DataParams["schemeid"] = schemeEdit.Value.ToString();
        }

    }
}
