/*
 * Collects the query conditions for a daily report from its form into the public result hash.
 * DoChange switches the form between a date range and a single date, driven by the SaveData
 * checkbox. DoOK branches on that same checkbox. It validates whichever date fields are visible,
 * then writes the dates, the warehouse and the product into result. Empty selections become the id
 * "00000" with an all-items name. Every key is written on each DoOK call, so a repeated call
 * overwrites the earlier values.
 */
using System;

namespace CarpaClient.Report.ReportPage
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClientScheme.Input;
using CarpaServer.Report.ReportPage.Proxy;

    public class QueryJXCDayReportConAction : PageAction<QueryJXCDayReportConForm, QueryJXCDayReportConServiceProxy>
    {
        public IHashObject result = new HashObject();
        private InputMode mode;

        public override void Initialize()
        {
            base.Initialize();
            this.mode = this.PageParams.GetValue<InputMode>("mode", null);
        }

        internal void DoOK(object sender, EventArgs e)
        {
            if (this.Form.SaveData.IsChecked)
            {
                // Each date check is skipped while its field is hidden, so a hidden end date never
                // blocks the single-date mode.
                UIUtils.CheckError(this.Form.BeginDate.Date == null && this.Form.BeginDate.IsVisible, "请输入开始时间！");
                UIUtils.CheckError(this.Form.EndDate.Date == null && this.Form.EndDate.IsVisible, "请输入结束时间！");
                // If either date is null, the lifted > comparison yields false, so an order error
                // is only reported when both dates are present.
                UIUtils.CheckError(this.Form.BeginDate.Date > this.Form.EndDate.Date
                    && this.Form.BeginDate.IsVisible && this.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
                this.result["enddate"] = this.Form.EndDate.Text;
                this.result["ischecked"] = true;
            }
            else
            {
                UIUtils.CheckError(this.Form.BeginDate.Date == null && this.Form.BeginDate.IsVisible, "请输入选择日期！");
                // In single-date mode enddate is set to an empty string rather than left alone, so
                // an end date from an earlier range query on this instance is not carried over.
                this.result["enddate"] = "";
                this.result["ischecked"] = false;
            }

            this.result["begindate"] = this.Form.BeginDate.Text;

            // An empty selection becomes "00000", and its name falls back to the fixed
            // all-warehouses text. For example, no warehouse chosen gives ktypeid "00000".
            this.result["ktypeid"] = string.IsNullOrEmpty(this.Form.Ktype.Value.ToString()) ?
                    "00000" : this.Form.Ktype.Value.ToString();
            this.result["kfullname"] = string.IsNullOrEmpty(this.Form.Ktype.Text) ? "全部仓库" : this.Form.Ktype.Text;
            this.result["klable"] = "仓    库";

            this.result["ptypeid"] = string.IsNullOrEmpty(this.Form.Ptype.Value.ToString()) ?
                    "00000" : this.Form.Ptype.Value.ToString();
            this.result["pfullname"] = string.IsNullOrEmpty(this.Form.Ptype.Text) ? "全部商品" : this.Form.Ptype.Text;
            this.result["plable"] = "商    品";
        }

        internal void DoChange(object sender, EventArgs e)
        {
            // This follows the same checkbox that DoOK branches on. Checked shows the end date and
            // labels the first field as the start. Unchecked hides the end date, relabels the
            // first field as the chosen date and focuses it.
            if (this.Form.SaveData.IsChecked)
            {
                this.Form.EndDate.IsVisible = true;
                this.Form.BeginDate.Label = "开始日期";
            }
            else
            {
                this.Form.EndDate.IsVisible = false;
                this.Form.BeginDate.Label = "选择日期";
                this.Form.BeginDate.Focus();
            }
        }

        public QueryJXCDayReportConAction(QueryJXCDayReportConForm form) : base(form)
        {
        }

        public QueryJXCDayReportConAction()
        {
        }

        protected override QueryJXCDayReportConForm CreateForm()
        {
            return GamlReader.LoadForm<QueryJXCDayReportConForm>("Report/ReportPage/QueryJXCDayReportCon.gaml"); 
        }
    }
}
