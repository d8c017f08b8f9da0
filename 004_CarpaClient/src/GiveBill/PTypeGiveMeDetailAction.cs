/*
 * Paged report page for detail rows, built on ReportBasePager with its form loaded from a GAML
 * file. Initialize turns on index display, runs the base setup, fills the date range from page
 * parameters, and masks or hides columns by permission and system settings. Export and print
 * rights come from limit flags, and grid handlers open a bill or set a row tooltip.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.GiveBill.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
namespace CarpaClient.GiveBill
{
    public class PTypeGiveMeDetailAction : ReportBasePager<PTypeGiveMeDetailForm, PTypeGiveMeDetailServiceProxy>
    {
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            // The caller must supply startdate and enddate in the page parameters.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // With cost-price permission the replacement text is empty; otherwise cost totals show
            // as "****".
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The stypeid column is visible only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            // The bill is opened from the grid in audit-bill mode.
            traveler.ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler traveler = new SetTipDetailTraveler();
            // A new helper is created on every row the mouse enters.
            traveler.Set(sender, e);
        }
        public PTypeGiveMeDetailAction(PTypeGiveMeDetailForm form) : base(form) { }
        public PTypeGiveMeDetailAction() { }
        protected override PTypeGiveMeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeGiveMeDetailForm>("GiveBill/PTypeGiveMeDetail.gaml");
        }
    }
}
