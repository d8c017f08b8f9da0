/*
 * Shows a rebate detail report for the date range and branch passed in PageParams, with row
 * tooltips, bill drill-down and a re-query dialog. Four audit columns are hidden when the form
 * loads and are flagged DesignVisible after each data bind. Export and print are each gated by
 * their own permission.
 */
using Carpa.Silverlight;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml; 


namespace CarpaClient.Account
{
    /// <summary>
    /// 经销商商品返利明细查询动作
    /// </summary>
    public class ProfitDetailAction : ReportBasePager<ProfitDetailForm, ProfitDetailServiceProxy>
    {
        public ProfitDetailAction(ProfitDetailForm form) : base(form) { }
        public ProfitDetailAction() { }

        /// <summary>
        /// Sets the index and detail flags before base.Initialize runs. startdate, enddate and
        /// sfullname must all be in PageParams, and an empty sfullname shows the all-branches label
        /// instead.
        /// </summary>
        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
        }



        /// <summary>
        /// Sets IsVisible on all four audit columns together; doFormLoading passes false.
        /// </summary>
        private void SetControls(Boolean isvisible)
        {
            Form.grid.FindColumn("efullname").IsVisible = isvisible;
            Form.grid.FindColumn("createdate").IsVisible = isvisible;
            Form.grid.FindColumn("postname").IsVisible = isvisible;
            Form.grid.FindColumn("posttime").IsVisible = isvisible;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_PRINT;
        }

        /// <summary>
        /// Builds a new SetTipDetailTraveler on every mouse enter and hands it the sender and event
        /// to set the row tooltip.
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler set = new SetTipDetailTraveler();
            set.Set(sender, e);
        }


        /// <summary>
        /// Opens the selected bill through ShowBillTraveler in audit-bill mode.
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler tra = new ShowBillTraveler(EShowBillModel.AuditBill);
            tra.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// Opens the input action modally with notre set to 1. When its form raises Ok, the saved
        /// data is cloned and this form is refreshed at its current Url with those parameters.
        /// </summary>
        internal void doSearch(object sender, EventArgs e)
        {
            ProfitDetailInputAction action = ObjFty.NewT<ProfitDetailInputAction>();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject parameters = action.Form.SaveData().Clone();
                Form.Refresh(Form.Url, parameters);
            };

        }

        internal void doFormLoading(object sender, EventArgs e)
        {
            SetControls(false);
        }

        /// <summary>
        /// Flags the four audit columns DesignVisible before the base data-bind handler runs.
        /// </summary>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            Form.grid.FindColumn("efullname").DesignVisible = true;
            Form.grid.FindColumn("createdate").DesignVisible = true;
            Form.grid.FindColumn("postname").DesignVisible = true;
            Form.grid.FindColumn("posttime").DesignVisible = true;
            base.doAfterDataBind(sender, e);
        }

        protected override ProfitDetailForm CreateForm()
        {

            return GamlReader.LoadForm<ProfitDetailForm>("Account/ProfitDetail.gaml");
        }
    }
}
