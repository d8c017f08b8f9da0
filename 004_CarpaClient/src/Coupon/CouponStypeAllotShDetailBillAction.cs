/*
 * Runs a paged report of coupon inbound bills. It loads its layout from a gaml file and lets
 * export and print depend on the inbound query permission flags. The query handler opens the
 * inbound input page as a modal dialog. When the user confirms, it refreshes the grid's pager with
 * the criteria that page saved. The show-bill handler passes the grid to a bill viewer in
 * audit-bill mode.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券入库单
    ///
    /// </summary>
    public class CouponStypeAllotShDetailBillAction : ReportBasePager<
        CouponStypeAllotShDetailBillForm, CarpaServer.Coupon.Proxy.CouponStypeAllotShDetailBillServiceProxy>
    {
        public CouponStypeAllotShDetailBillAction(CouponStypeAllotShDetailBillForm form) : base(form)
        {
        }

        public CouponStypeAllotShDetailBillAction()
        {
        }

        protected override CouponStypeAllotShDetailBillForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeAllotShDetailBillForm>("Coupon/CouponStypeAllotShDetailBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_PRINT;
        }
        #region 数据查询

        /// <summary>
        /// 数据查询
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            //执行查询条件输入页面
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShInputAction));
            action.PageParams["OpenType"] = "1";
            // Attaching the handler before ExecuteModal means only a confirmed dialog triggers a
            // new query. Cancelling leaves the grid's results unchanged.
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      IHashObject queryParam = action.Form.SaveData();
                                      //刷新gridpager则能够执行查询操作
                                      Form.grid.Pager.Refresh(queryParam);
                                  };
            action.ExecuteModal();
        }

        #endregion

        #region 查看单据详细

        /// <summary>
        /// 查看单据详细
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            // Gives the viewer the grid itself rather than a row copy, in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill)
                .ShowBill(Form.grid, 0);
        }
        #endregion
    }
}
