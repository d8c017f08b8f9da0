/*
 * Sets up a paged report page. Initialize copies a date range, a branch caption and a preset total
 * from the page parameters into header fields. Export and print are each gated by one fixed
 * permission flag. Grid events open the selected bill or restyle rendered rows.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class BrandYsyfCXDetailsAction : ReportBasePager<BrandYsyfCXDetailsForm, BrandYsyfCXDetailsServiceProxy>
    {
        #region IPage 成员
        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
            // An empty or missing sfullname falls back to a fixed caption, so the header is never
            // blank. The field is shown only when SysData.IfSType is set.
            Form.stype.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
            Form.stype.IsVisible = SysData.IfSType;
            // A missing npreystotal defaults to 0 before being formatted with ToTotalDisplay.
            Form.npreystotal.Text = PageParams.GetValue<decimal>("npreystotal", 0).ToTotalDisplay();


        }
        #endregion

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_ANTICIPATED_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_ANTICIPATED_PRINT;
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        internal void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public BrandYsyfCXDetailsAction(BrandYsyfCXDetailsForm form)
            : base(form)
        {
        }
        public BrandYsyfCXDetailsAction()
            : base()
        {
        }
        protected override BrandYsyfCXDetailsForm CreateForm()
        {
            // The layout is loaded from this gaml resource, so it must define the startdate,
            // enddate, stype, npreystotal and grid controls used above.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BrandYsyfCXDetailsForm>("Account/BrandYsyfCXDetails.gaml");
        }
    }
}
