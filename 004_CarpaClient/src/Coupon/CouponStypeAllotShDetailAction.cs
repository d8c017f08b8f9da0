/*
 * Paged report of coupon store-type allot details. Its query button opens the matching input
 * dialog with OpenType "1", and that dialog's OK hands the entered filters back to refresh this
 * grid. The detail command opens a bill page seeded with both the current filters and the selected
 * row. Export and print are allowed only when their permission flags are set.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotShDetailAction : ReportBasePager<CouponStypeAllotShDetailForm, CouponStypeAllotShDetailServiceProxy>
    {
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

        internal void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShInputAction));
            action.PageParams["OpenType"] = "1";
            // Subscribed before ExecuteModal so the handler is already in place when the dialog's
            // confirm calls DoOk; the saved values become the pager's new query params.
            action.Form.Ok += (sender1, e1) => {
                IHashObject p = action.Form.SaveData();
                Form.grid.Pager.Refresh(p);
            };
            action.ExecuteModal();
        }

        internal void doInDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            // Query params are copied first and the row after, so the bill page receives the
            // current filters plus the row's own fields.
            IHashObject pamars = new HashObject();
            Form.grid.Pager.QueryParams.CopyTo(pamars);
            row.CopyTo(pamars);

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShDetailBillAction)), pamars, Form);
        }

        public CouponStypeAllotShDetailAction(CouponStypeAllotShDetailForm form) : base(form)
        {
        }

        public CouponStypeAllotShDetailAction()
        {
        }

        protected override CouponStypeAllotShDetailForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeAllotShDetailForm>("Coupon/CouponStypeAllotShDetail.gaml");
        }

    }
}
