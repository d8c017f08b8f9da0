/*
 * Runs a brand receivables detail ledger report. Initialize builds the title, adding a suffix when
 * the includepre page parameter is true. doQuery opens an input dialog, merges its selection into
 * PageParams, fetches opening totals from the service and then refreshes the grid with those
 * totals added to the query. The show and hide zero handlers re-query with showredword set to 1 or
 * 0 and swap which of the two toggle buttons is visible.
 */
using SelneFen.Account;
namespace CarpaClient.Account
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaServer;
    using CarpaServer.Account.Proxy;

    public class LanvaToCx_DetailAction : ReportBasePager<LanvaToCx_DetailForm, LanvaToCx_DetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string title = "品牌应收明细账";
            // A missing includepre key counts as false, giving the plain title.
            bool includepre = base.PageParams.GetValue<bool>("includepre", false);
            if (includepre)
            {
                title += "（包含预收）";
            }
            // The same text is used for the window title, the header label and the report name.
            base.Form.Title = title;
            base.Form.lblTitle.Text = title;
            base.Form.report.ReportName = title;
        }
        /// <summary>
        /// Export and print are gated by the two payable limit flags.
        /// </summary>
        public override bool ExportLimit() { return Limit.LIMIT_BTYPELANVATO_PAYABLE_EXPORT; }
        public override bool PrintLimit() { return Limit.LIMIT_BTYPELANVATO_PAYABLE_PRINT; }
        internal void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        internal void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(LanvaToCx_DetailInputAction));
            var inputParams = new Carpa.Collections.HashObject();
            // notre is set before PageParams are copied into the same object that becomes the
            // dialog's parameters.
            inputParams["notre"] = 1;
            base.PageParams.CopyTo(inputParams);
            action.PageParams = inputParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, args) =>
            {
                var selectData = action.Form.SaveData(false,true);
                // queryParams is PageParams itself, not a copy, so the dialog selection stays in
                // the page parameters and is fed back into the dialog on the next query.
                var queryParams = base.PageParams;
                selectData.CopyTo(queryParams);
                // The header and grid are updated only inside this callback, after the totals
                // arrive; missing totals default to 0.
                Service.GetPreLanvaToTotal(queryParams, returnVal =>
                {
                    var pretotal = returnVal.GetValue<decimal>("pretotal", 0m);
                    var npretotal = returnVal.GetValue<decimal>("npretotal", 0m);
                    this.Form.pretotal.Text = pretotal.ToTotalDisplay();
                    this.Form.npretotal.Text = npretotal.ToTotalDisplay();
                    this.Form.startdate.Text = queryParams.GetValue<string>("startdate", string.Empty);
                    this.Form.enddate.Text = queryParams.GetValue<string>("enddate", string.Empty);
                    this.Form.bfullname.Text = queryParams.GetValue<string>("bfullname", string.Empty);
                    // The totals are stored in the parameters before the grid refresh, so the grid
                    // query receives them along with the dates and unit.
                    queryParams["pretotal"] = pretotal;
                    queryParams["npretotal"] = npretotal;
                    GridPagerRefresh.doGridPagerRefresh(queryParams, string.Empty, string.Empty, this.Form.grid);
                });
            };
        }
        public void doShowZeroQty(object sender, EventArgs e)
        {
            var queryParams = this.Form.grid.Pager.QueryParams.Clone();
            // Clones the current query so other filters carry over and only showredword changes.
            queryParams["showredword"] = "1";
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                // The buttons are swapped only after the refresh completes, leaving hide visible
                // while zero rows are shown.
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            var queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "0";
            // Mirror of the show handler: value 0, and the buttons swap back once the refresh
            // finishes.
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public LanvaToCx_DetailAction(LanvaToCx_DetailForm form) : base(form) { }
        public LanvaToCx_DetailAction() { }
        protected override LanvaToCx_DetailForm CreateForm() { return GamlReader.LoadForm<LanvaToCx_DetailForm>("Account/LanvaToCx_Detail.gaml"); }

    }
}
