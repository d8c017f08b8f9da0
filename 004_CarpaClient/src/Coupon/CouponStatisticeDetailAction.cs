/*
 * Drives a paged coupon statistics detail report: the form is loaded from a GAML layout, and the
 * base pager fetches its rows through the paired service proxy. Permission flags control the trace
 * button, export and print. A modal input page supplies new query conditions, and confirming it
 * passes that page's form data to the grid pager's Refresh to reload the rows.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;
using System;
using CarpaClient.Report;

namespace CarpaClient.Coupon
{
	public class CouponStatisticeDetailAction : ReportBasePager<CouponStatisticeDetailForm, CouponStatisticeDetailServiceProxy>
	{
        public CouponStatisticeDetailAction(CouponStatisticeDetailForm form) : base(form) { }
        public CouponStatisticeDetailAction() { }
        protected override CouponStatisticeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStatisticeDetailForm>("Coupon/CouponStatisticeDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // This runs after base initialization. Hiding the button means users without the
            // coupon trace permission cannot reach doCouponTrace from this form.
            if (!Limit.LIMIT_COUPON_TRACKS) { Form.CouponTrace.IsVisible = false; }

        }
        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_STATISTICS_DETAIL_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_STATISTICS_DETAIL_PRINT;
        }

        internal void doCouponTrace(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CouponTraceReportAction));
            action.ExecuteModal();
        }
        internal void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CouponStatisticeDetailInputAction));
            action.PageParams["OpenType"] = "1";
            // The Ok handler is attached before ExecuteModal. It reads the dialog's data when the
            // user confirms, not when the dialog is created.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject obj = action.Form.SaveData();
                this.Form.grid.Pager.Refresh(obj);
            };
            action.ExecuteModal();
        }
	}
}
