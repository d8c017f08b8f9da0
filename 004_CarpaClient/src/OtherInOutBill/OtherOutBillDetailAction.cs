/*
 * Report page for other outbound bill details. Initialize fills the date boxes from PageParams and
 * hides cost amounts from users without the cost-price permission. Export and print each depend on
 * their own permission. Hovering a row shows a detail tip, and doShowBill opens a bill from the
 * grid in AuditBill mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.OtherInOutBill.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.OtherInOutBill
{
    public class OtherOutBillDetailAction : ReportBasePager<OtherOutBillDetailForm, OtherOutBillDetailServiceProxy>
    {
        public override void Initialize()
        {
            // These flags are set before base.Initialize so that they are already in place while
            // it runs.
            this.CsShowIndex = true;
            this.CsShowDetail = true;
            base.Initialize();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // Without LIMIT_CHECKCOSTPRICE, the outtotal and outprice cells show "****". Otherwise
            // the replacement text is empty.
            this.Form.grid.Columns["outtotal"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";
            this.Form.grid.Columns["outprice"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";   
            
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public override void setUnitsProperty()
        {
            // For unit switching, the price columns inprice and outprice go into
            // StrChengColumsNames and the quantity columns inqty and outqty go into
            // StrChuColumsNames. ptypeid is the type field and saleunitrate is the default unit.
            this.DropDownEditName = "UnitsName";
            this.defaultUnits = UnitsType.saleunitrate;
            this.xwGridName = "grid";
            this.StrChengColumsNames = "inprice,outprice";
            this.StrChuColumsNames = "inqty,outqty";
            this.StrTypeName = "ptypeid";            
        }
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        public OtherOutBillDetailAction(OtherOutBillDetailForm form) : base(form) { }
        public OtherOutBillDetailAction() { }
        protected override OtherOutBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<OtherOutBillDetailForm>("OtherInOutBill/OtherOutBillDetail.gaml");
        }
    }
}
