/*
 * Lists coupon allotment notice records in a paged report grid and opens related windows from the
 * selected row. doQuery shows a modal input dialog. When that dialog reports Ok, its saved data
 * becomes the grid's new query. doInDetail and doCouponDetailQuery each build one parameter set
 * from the grid's current query plus the selected row, then open a detail window in the MDI area.
 * Export and print rights come from fixed Limit flags.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Coupon.Proxy;

using CarpaClient.Plug;
namespace CarpaClient.Coupon
{
    /// <summary>
    /// 券发货通知单列表 CouponStypeAllotShListAction.cs
    /// </summary>
    public class CouponStypeAllotShListAction : ReportBasePager<CouponStypeAllotShListForm, CouponStypeAllotShListServiceProxy>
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
            var action = ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShInputAction));
            action.PageParams["OpenType"] = "1";
            // The handler is attached before ExecuteModal so it is in place when the dialog raises
            // Ok. The saved hash is passed to Refresh as the query.
            action.Form.Ok += (sender1, e1) =>
            {
                var hashInputAll = action.Form.SaveData();
                this.Form.grid.Pager.Refresh(hashInputAll);
            };
            action.ExecuteModal();
        }

        internal void doInDetail(object sender, EventArgs e)
        {
            var rowData = this.Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (rowData == null) return;
            var queryparams = new HashObject();
            this.Form.grid.Pager.QueryParams.CopyTo(queryparams);
            // Row values are copied after the query parameters, so on a shared key the detail
            // window receives the row's value.
            rowData.CopyTo(queryparams);


            new ActionFormEvent().doExecuteMDI(
                ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShDetailBillAction)),
                queryparams,
                this.Form
            );
        }

        internal void doCouponDetailQuery(object sender, EventArgs e)
        {
            var rowData = this.Form.grid.SelectedRowData;
            // Same merge as doInDetail, but it opens the coupon detail action instead of the
            // detail bill.
            if (rowData == null) return;
            var queryparams = new HashObject();
            this.Form.grid.Pager.QueryParams.CopyTo(queryparams);
            rowData.CopyTo(queryparams);

            new ActionFormEvent().doExecuteMDI(
                ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotShDetailAction)),
                queryparams,
                this.Form
            );
        }

        public CouponStypeAllotShListAction(CouponStypeAllotShListForm form) : base(form) { }
        public CouponStypeAllotShListAction() { }
        protected override CouponStypeAllotShListForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeAllotShListForm>("Coupon/CouponStypeAllotShList.gaml");
        }
    }
}
