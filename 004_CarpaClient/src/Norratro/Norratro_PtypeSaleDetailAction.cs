/*
 * Paged product sale detail report. On start it shows the requested date range from the page
 * params and masks the cost total column unless the user may see cost prices. Two mirrored buttons
 * re-run the query with showredword set to "0" or "1", and they swap which button is visible once
 * the refresh completes. Hovering over a row shows a tip, and a command opens a bill in audit
 * mode.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Norratro.Proxy;

namespace CarpaClient.Norratro
{
    public class Norratro_PtypeSaleDetailAction : ReportBasePager<Norratro_PtypeSaleDetailForm, Norratro_PtypeSaleDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Built from the startdate and enddate page params exactly as the caller passed them,
            // with no reformatting.
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate") + ")";
            #region 如果没有权限 金额列替换为***
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                // An empty ReplaceText leaves the real values visible.
                Form.grid.Columns["costtotal"].ReplaceText = "";
            }
            else
            {
                Form.grid.Columns["costtotal"].ReplaceText = "****";
            }
            #endregion
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_NORRATRO_PTYPE_SALE_DETAIL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NORRATRO_PTYPE_SALE_DETAIL_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }


        /// <summary>
        /// Starts from the current query params so the other filters stay as they are; only
        /// showredword changes.
        /// </summary>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            var qp = Form.grid.Pager.QueryParams.Clone();
            qp["showredword"] = "0";
            // The buttons are toggled in the refresh callback, so they only swap after the reload
            // with the new params.
            Form.grid.Pager.Refresh(qp, () =>
            {
                Form.btnHiddenZero.IsVisible = false;
                Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            var qp = Form.grid.Pager.QueryParams.Clone();
            qp["showredword"] = "1";
            Form.grid.Pager.Refresh(qp, () =>
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }

        public Norratro_PtypeSaleDetailAction(Norratro_PtypeSaleDetailForm form) : base(form)
        {
        }

        public Norratro_PtypeSaleDetailAction()
        {
        }

        protected override Norratro_PtypeSaleDetailForm CreateForm()
        {
            return GamlReader.LoadForm<Norratro_PtypeSaleDetailForm>("Norratro/Norratro_PtypeSaleDetail.gaml");
        }
    }
}
