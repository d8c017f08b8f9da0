/*
 * Runs a paged detail report whose form is built from a GAML layout. Initialize fills the date
 * boxes from page parameters, sets a replacement text on the cost column according to a permission
 * flag, and shows the stypeid column only when SysData.IfSType is set. Export and print are gated
 * by permission flags, and the row handlers open the selected bill or set a row tooltip.
 */
#region
using Galbenia.Windows.Controls;
using CarpaClient.GiveBill;
using CarpaClient.Plug;
using System;
using CarpaClient.ImportOCX;
using CarpaClient.Finance;


#endregion

namespace CarpaClient.GiveBill
{
    public class BTypeGiveMeDetailAction : ReportBasePager<BTypeGiveMeDetailForm, CarpaServer.GiveBill.Proxy.BTypeGiveMeDetailServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            // Both dates come from the caller's page parameters, and a null value makes ToString()
            // throw here.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // The replacement text is empty when LIMIT_CHECKCOSTPRICE is true and four asterisks
            // otherwise.
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        #endregion
        #region ExportLimit
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }
        #endregion
        #region PrintLimit
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
        #endregion
        #region 查看单据
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the grid's selected row through ShowBillTraveler in AuditBill
            // mode.
            new ShowBillTraveler( EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        #endregion

        #region doRowMouseEnter
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion

        public BTypeGiveMeDetailAction(BTypeGiveMeDetailForm form)
            : base(form)
        {
        }

        public BTypeGiveMeDetailAction()
        {
        }
        protected override BTypeGiveMeDetailForm CreateForm()
        {
            // The layout path is relative to the client's form resources.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BTypeGiveMeDetailForm>("GiveBill/BTypeGiveMeDetail.gaml");
        }
    }
}
