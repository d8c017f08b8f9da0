/*
 * Runs a paged report grid of coupon outbound summaries. It loads its layout from a gaml file and
 * lets export and print depend on two permission flags. The query handler opens an input page as a
 * modal dialog and refreshes the grid's pager with the saved criteria when that page's Ok fires.
 * The two drill-down handlers combine the pager's current query parameters with the selected row's
 * fields and open a detail page in an MDI window. That way the detail page receives both the
 * report filters and the row's own values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券出库汇总
    ///
    /// </summary>
    public class CouponStypeAllotFhListAction : ReportBasePager<
        CouponStypeAllotFhListForm, CarpaServer.Coupon.Proxy.CouponStypeAllotFhListServiceProxy>
    {
        public CouponStypeAllotFhListAction(CouponStypeAllotFhListForm form) : base(form)
        {
        }

        public CouponStypeAllotFhListAction()
        {
        }

        protected override CouponStypeAllotFhListForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeAllotFhListForm>("Coupon/CouponStypeAllotFhList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_PRINT;
        }

        #region 出库明细事件

        /// <summary>
        /// 出库明细
        /// </summary>
        internal void doOutDetail(object sender, EventArgs e)
        {
            //获得grid选择行记录
            var rowData = Form.grid.SelectedRowData;
            // With no selected row there is nothing to drill into, so the handler quietly does
            // nothing.
            if (rowData == null) return;
            HashObject queryParam = new HashObject();

            // Copies the report's current filters into a fresh parameter set first. The selected
            // row's fields are copied next, so the detail page receives both.
            Form.grid.Pager.QueryParams.CopyTo(queryParam);
            rowData.CopyTo(queryParam);
            new ActionFormEvent().doExecuteMDI(
                CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhDetailBillAction)), queryParam,
                                               this.Form);
        }
        #endregion

        #region 调用出库调拨单界面查询

        /// <summary>
        /// 调用出库调拨单界面查询
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            //执行查询条件输入页面
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhInputAction));
            action.PageParams["OpenType"] = "1";
            // The Ok handler is attached before ExecuteModal so that confirming the dialog
            // refreshes the grid. If the dialog is closed without Ok, the grid keeps its current
            // results.
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      IHashObject queryParam = action.Form.SaveData();
                                      //刷新gridpager则能够执行查询操作
                                      Form.grid.Pager.Refresh(queryParam);
                                  };
            action.ExecuteModal();
        }

        #endregion

        #region 优惠券明细查询

        /// <summary>
        /// 优惠券明细查询
        /// </summary>
        internal void doCouponDetailQuery(object sender, EventArgs e)
        {
            //获得grid选择行记录
            var rowData = Form.grid.SelectedRowData;
            // The same guard and parameter merge as the outbound-detail handler. The only
            // difference is that this one opens the coupon detail page instead of the bill detail
            // page.
            if (rowData == null) return;
            HashObject queryParam = new HashObject();

            Form.grid.Pager.QueryParams.CopyTo(queryParam);
            rowData.CopyTo(queryParam);
            new ActionFormEvent().doExecuteMDI(
                CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhDetailAction)), queryParam,
                                               this.Form);
        }

        #endregion
    }
}
