/*
 * Lists commission report rows. Their branch column is shown per SysData.IfSType, and export and
 * print rights come from Limit. The input action reopens the query page modally, merges its saved
 * data into PageParams, refreshes the grid and rewrites the header labels. The drill-down opens a
 * commission query for the selected row's stypeid, dtypeid and etypeid over this page's date
 * range.
 */
namespace CarpaClient.AdvancedCommission
{
    using CarpaClient;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Runtime.CompilerServices;

    public class CommissionReportListAction : ReportBasePager<CommissionReportListForm, CarpaServer.AdvancedCommission.Proxy.CommissionReportListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.sfullname.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INCENTIVE_COMMISSION_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_COMMISSION_QUERY_PRINT;
        }

        internal void doInput(object sender, EventArgs e)
        {
            // The query page is marked with notre=1 and shown modally. The refresh runs only after
            // it confirms with OK.
            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CommissionReportQueryAction), new object[0]);
            ((System.Collections.Generic.IDictionary <string, object >)action.PageParams)["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                Carpa.Collections.IHashObject   x1 = action.Form.SaveData ();
                // The query page's values overwrite matching PageParams keys, so the drill-down
                // later uses the new date range.
                x1.CopyTo (this.PageParams);
                GridPagerRefresh.doGridPagerRefresh (x1, string.Empty, string.Empty, this.Form.grid);
                this.Form.stypeid.Text = this.PageParams.GetValue <string >("stypeid");
                // An empty sfullname shows "所辖分支机构" (branches under jurisdiction). The date label
                // joins start and end with "至" (to).
                this.Form.sfullname.Text = string.IsNullOrEmpty (((System.Collections.Generic.IDictionary <string, object >)this.PageParams)["sfullname"].ToString ()) ? "所辖分支机构" : ((System.Collections.Generic.IDictionary <string, object >)this.PageParams)["sfullname"].ToString ();
                this.Form.date.Text = this.PageParams.GetValue <string >("startdate") + "至" + this.PageParams.GetValue <string >("enddate");
            };
        }

        internal void doJointBill(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            // Rows with no etypeid open nothing.
            if (string.IsNullOrEmpty(data.GetValue<string>("etypeid")))
            {
                return;
            }
            // The query gets this page's dates and the row's ids, with etypeid also passed as
            // "checke". Other filters are left empty, isvoucher is "false" and CommissionType is
            // "3".
            Galbenia.Windows.Controls.PageAction mc = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CommissionQueryAction), new object[0]);
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["startdate"] = this.PageParams.GetValue <string>("startdate");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["enddate"] = this.PageParams.GetValue <string>("enddate");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["StypeID"] = data.GetValue<string>("stypeid");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["BillCode"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["CommissionSchemeID"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["dtypeid"] = data.GetValue<string>("dtypeid");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["etypeid"] = data.GetValue<string>("etypeid");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["checke"] = data.GetValue<string>("etypeid");
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["Checker"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["Poster"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["Comment"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["isvoucher"] = "false";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["hide"] = "";
            ((System.Collections.Generic.IDictionary <string, object >)mc.PageParams)["CommissionType"] = "3";
            mc.ExecuteMDI();
        }

        public CommissionReportListAction(CommissionReportListForm form) : base(form)
        {
        }

        public CommissionReportListAction()
        {
        }

        protected override CommissionReportListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CommissionReportListForm>("AdvancedCommission/CommissionReportList.gaml");
        }
    }
}
