/*
 * Shows the coupon tracking report: a paged grid of records for one coupon code over a date range,
 * with header labels that echo the current coupon name, code and period. Initialize fills those
 * labels from the page parameters the page was opened with. doQuery reopens the criteria dialog
 * modally and, on confirmation, validates the dates and code, builds a state filter, rewrites the
 * labels and reloads the grid. doSearchBill opens the selected row's bill by its bill type, and
 * row styling goes through a shared rendering helper.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using CarpaClient.Vch;

using CarpaClient.Coupon;

namespace CarpaClient
{
    /// <summary>
    /// 券追踪录入查询条件
    /// </summary>
    public class CouponTraceReportShowAction : ReportBasePager<CouponTraceReportShowForm, CouponTraceReportShowServiceProxy>
    {
        public CouponTraceReportShowAction(CouponTraceReportShowForm form) : base(form)
        {
        }

        public CouponTraceReportShowAction()
        {
        }

        protected override CouponTraceReportShowForm CreateForm()
        {
            return GamlReader.LoadForm<CouponTraceReportShowForm>("CouponTraceReportShow.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The stypename column is visible only when SysData.IfSType is true.
            Form.grid.FindColumn("stypename").IsVisible = SysData.IfSType;
            Form.lblName.Text = "券名称：" + PageParams.GetValue<string>("couponname", "");
            Form.lblCode.Text = "券编码：" + PageParams.GetValue<string>("couponusercode", "");
            // Both dates are shown as yyyy-MM-dd without their time part, joined by 至.
            Form.lblTime.Text = "时间：" + PageParams.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd") + "至" + PageParams.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 打印限权
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_TRACKS_PRINT;
        }

        /// <summary>
        /// 导出限权
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_TRACKS_EXPORT;
        }

        /// <summary>
        /// 转单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSearchBill(object sender, EventArgs e)
        {
            IHashObject paraObject = Form.grid.SelectedRowData;
            //没有选中任何行，直接返回
            if (paraObject == null) return;
            // An empty row object is treated the same as no selection.
            if (paraObject.Count==0)
            {
                return;
            }           
            ShowBillTraveler show = new ShowBillTraveler(EShowBillModel.AuditBill);
            // The row's billtype decides which bill opens; a row without billtype passes 0.
            show.ShowBill(Form.grid, paraObject.GetValue<int>("billtype", 0));
        }
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Row styling is handed entirely to ShowRowRenderingTraveler.
            ShowRowRenderingTraveler showRowRenderingTraveler = new ShowRowRenderingTraveler();
            showRowRenderingTraveler.ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<CouponTraceReportAction>(typeof(CouponTraceReportAction));
            action.PageParams["OpenType"] = "1";
            action.ExecuteModal();

            action.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                // The report form's own saved data is the base of the new query; the keys set
                // below override it.
                IHashObject param = this.Form.SaveData();
                // Each checked state box appends a comma-prefixed code, checked in the order zk,
                // ck, xf, xfth, xfhc, tk, which gives codes 1, 2, 3, 5, 4, 6; for example, zk and
                // xf checked give ",1,3".
                string strCouponState = string.Empty;
                if (action.Form.zk.IsChecked)
                {
                    strCouponState += ",1";
                }
                if (action.Form.ck.IsChecked)
                {
                    strCouponState += ",2";
                }
                if (action.Form.xf.IsChecked)
                {
                    strCouponState += ",3";
                }
                if (action.Form.xfth.IsChecked)
                {
                    strCouponState += ",5";
                }
                if (action.Form.xfhc.IsChecked)
                {
                    strCouponState += ",4";
                }
                if (action.Form.tk.IsChecked)
                {
                    strCouponState += ",6";
                }
                // Drops the leading comma, so ",1,3" becomes "1,3"; with no box checked the filter
                // stays an empty string.
                strCouponState = string.IsNullOrEmpty(strCouponState) ? "" : strCouponState.Substring(1, strCouponState.Length - 1);
                // A start date later than the end date is rejected and focus moves to the end
                // date, leaving the labels and the grid as they were.
                if (action.Form.SaveData().GetValue<DateTime>("startdate").CompareTo(
                    action.Form.SaveData().GetValue<DateTime>("enddate")) > 0)
                {
                    UIUtils.CheckError(true, "开始日期不能大于截止日期");
                    action.Form.enddate.Focus();
                    return;
                }
                // The coupon code is required, and a code of only spaces counts as empty.
                if (string.IsNullOrEmpty(action.Form.CouponUserCode.Text.Trim()))
                {
                    UIUtils.CheckError(true, "券编码必须填写");
                    action.Form.CouponUserCode.Focus();
                    return;
                }                
                // The dates are widened to whole days, from 00:00:00 on the start date to 23:59:59
                // on the end date.
                param["BeginDate"] = action.Form.startdate.Text + " 00:00:00";
                param["EndDate"] = action.Form.enddate.Text + " 23:59:59";
                param["couponstate"] = strCouponState;
                // Commas in the coupon name are replaced by semicolons before the name is sent.
                param["couponname"] = action.Form.CouponName.Text.Trim().Replace(',',';');
                param["couponusercode"] = action.Form.CouponUserCode.Text.Trim();
                // Labels are changed only after both checks pass, so they describe the query that
                // is actually sent to the grid.
                Form.lblName.Text = "券名称：" + param.GetValue<string>("couponname", "");
                Form.lblCode.Text = "券编码：" + param.GetValue<string>("couponusercode", "");
                Form.lblTime.Text = "时间：" + action.Form.startdate.Text + "至" + action.Form.enddate.Text;
                
                this.Form.grid.Pager.Refresh(param);
            };
        }
    }
}
