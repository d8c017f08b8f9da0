/*
 * Shows a paged repair account query whose date range comes from the opening page's params, and
 * lets the user drill into a row. doShowBill opens the selected bill, and doJsGc opens a modal
 * balance process built from the selected row. doGridPagerRefresh reopens the WxDzInput filter
 * with notre set and, on its Ok, reloads the grid from the page params merged with the new filter.
 * Export and print are gated by the repair account query limits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaServer.Repair.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Vch;


 

namespace CarpaClient.Repair
{
    public class WxDzCxAction : ReportBasePager<WxDzCxForm, WxDzCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The caller must supply startdate and enddate in PageParams; they are shown as text
            // in the date boxes.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // The stypeid column is shown only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;

        }


        #region unInherit

        public override bool ExportLimit() {
            return Limit.LIMIT_WX_ACCOUNT_QUERY_EXPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_WX_ACCOUNT_QUERY_PRINT;
        }

        #endregion

        public void doShowBill(object sender, EventArgs e) {
            // Opens the bill of the selected grid row in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doJsGc(object sender, EventArgs e) {
            IHashObject Query = Form.grid.SelectedRowData;
            // With no row selected nothing opens.
            if (Query == null) return;
            IHashObject Params = new HashObject();
            // The whole row is copied first, and then the balance keys are added or overwritten.
            // balancetype is fixed at 1, billdate becomes a date string, and the three id_fullname
            // columns are passed again under bfullname, efullname and sfullname.
            Query.CopyTo(Params);
            Params["balancetype"] = 1;
            Params["billdate"] = DateUtils.DateToStr(Query["billdate"]);
            Params["bfullname"] = Query["btypeid_fullname"];
            Params["efullname"] = Query["etypeid_fullname"];
            Params["sfullname"] = Query["stypeid_fullname"];

            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BalanceProcessAction));
            Params.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        public void doGridPagerRefresh(object sender, EventArgs e) {

            IHashObject Params = new HashObject();
            // notre 1 is the only param the filter page receives.
            Params["notre"] = 1;

            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(WxDzInputAction));
            // PageParams is replaced before ExecuteModal runs, so notre takes effect
            // while the form loads.
            action.PageParams = Params;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                IHashObject result = action.Form.SaveData();
                // The new dates from the filter's saved data are shown in this page's date boxes
                // before the reload.
                Form.startdate.Text = result["startDate"].ToString();
                Form.enddate.Text = result["endDate"].ToString();
                // Merges this page's params with the new filter result, so the dates and filters
                // just entered override keys already in PageParams.
                IHashObject merged = new HashObject();
                PageParams.CopyTo(merged);
                result.CopyTo(merged);
                // Reloads the grid from the merged params, so the query uses the dates and filters
                // just entered.
                GridPagerRefresh.doGridPagerRefresh(merged, null, null, Form.grid);
            };
        }

        public WxDzCxAction(WxDzCxForm form) : base(form) {
        }

        public WxDzCxAction() {
        }

        protected override WxDzCxForm CreateForm() {
            return GamlReader.LoadForm<WxDzCxForm>("Repair/WxDzCx.gaml");
        }

    }



}
