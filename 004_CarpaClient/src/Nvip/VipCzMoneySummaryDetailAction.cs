/*
 * Drives a paged report page whose form is loaded from a GAML layout. On start it labels the
 * queried date range from the page parameters. Export and print are allowed by two permission
 * flags, and grid event handlers show row tips, open the selected bill and fill the column totals.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    public class VipCzMoneySummaryDetailAction : ReportBasePager<VipCzMoneySummaryDetailForm, VipCzMoneySummaryDetailServiceProxy>
    {
        public VipCzMoneySummaryDetailAction(VipCzMoneySummaryDetailForm form) : base(form)
        {
        }

        protected override VipCzMoneySummaryDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzMoneySummaryDetailForm>("Nvip/VipCzMoneySummaryDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Builds the label from the caller's startdate and enddate page parameters; with start
            // S and end E the text reads (S至E).
            Form.querydate.Text = string.Format("({0}至{1})", PageParams["startdate"], PageParams["enddate"]);
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_PRINT;
        }

        public VipCzMoneySummaryDetailAction()
        {
        }
        
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            // Runs after the summary data has loaded: the totals returned under sumincrease and
            // sumdecrease become the summary values of the increase and decrease columns, and the
            // nullable decimal lets an absent total stay empty.
            Form.grid.FindColumn("increase").SummaryValue = Form.grid.GetSummaryValue<decimal?>("sumincrease");
            Form.grid.FindColumn("decrease").SummaryValue = Form.grid.GetSummaryValue<decimal?>("sumdecrease");
        }
    }
}
