/*
 * Sets up a report selector that, before each query, copies the value of the form's SalePlan
 * selector edit into the saleplanid parameter. Enter-press lookups go to
 * ReportService.GetSalePlanTime, and picks come from one page shared by both modes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 销售计划时间模板选择器
    /// </summary>
    public class SalePlanTimeSelector : ReportSelectorBase
    {
        public SalePlanTimeSelector()
        {
            ProceDureName = "Web_SalePlanTimeSelector";
            ProceDureDataField = new string[] { "filter", "ismore", "saleplanid" };
            this.SingleSelectorPage = "~/ReportSelectorBase/SalePlanTimeselector.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetSalePlanTime(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            SalePlanTimeselectorAction action = form.Action as SalePlanTimeselectorAction;
            return action.RowData;
        }

        protected override void AddParams()
        {
            // base.AddParams runs first, so the saleplanid written afterwards is the value that
            // stays.
            base.AddParams();

            // A SalePlan value is required: a missing control, or a null or empty value, reaches
            // UIUtils.CheckError with true before saleplanid is set.
            XWSelectorEdit salePlanEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>("SalePlan");
            if (salePlanEdit == null || string.IsNullOrEmpty((salePlanEdit.Value ?? "").ToString()))
            {
                UIUtils.CheckError(true, "请选择方案或者方案没有参照计划提成！");
            }
            this.editInfo.DataParams["saleplanid"] = salePlanEdit.Value.ToString();
        }
    }
}
