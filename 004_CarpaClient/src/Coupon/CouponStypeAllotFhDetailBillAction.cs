/*
 * Paged report of coupon outbound allot details. Two limit flags decide whether export and print
 * are allowed. doShowBill opens a bill from the grid, and doQuery re-filters the grid through a
 * modal criteria dialog.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Coupon.Proxy;
using Carpa.Collections;
namespace CarpaClient.Coupon
{
    /// <summary>
    /// 充值调拨出库明细表
    /// </summary>
    public class CouponStypeAllotFhDetailBillAction : ReportBasePager<CouponStypeAllotFhDetailBillForm, CouponStypeAllotFhDetailBillServiceProxy>
    {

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

        internal void doShowBill(object sender, EventArgs e)
        {
            // ShowBillTraveler works in AuditBill mode and is given the report grid and 0.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid,0);
        }

        //查询
        internal void doQuery(object sender, EventArgs e)
        {
            // Opens the criteria page with OpenType "1". The Ok handler is attached before
            // ExecuteModal so it is in place when the dialog closes. The dialog's saved values
            // then become the grid pager's new query parameters.
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhInputAction), new object[0]);

            action.PageParams["OpenType"] = "1";
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                Form.grid.Pager.Refresh(param);
            };

            action.ExecuteModal();
        }

        public CouponStypeAllotFhDetailBillAction(CouponStypeAllotFhDetailBillForm form)
            : base(form)
        {
        }

        public CouponStypeAllotFhDetailBillAction()
        {
        }

        protected override CouponStypeAllotFhDetailBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CouponStypeAllotFhDetailBillForm>("Coupon/CouponStypeAllotFhDetailBill.gaml");
        }

    }
}
