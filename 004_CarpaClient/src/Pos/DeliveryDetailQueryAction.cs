/*
 * Pairs a delivery detail report with its criteria dialog. DeliveryDetailInputlAction collects
 * dates and filters, turns the dates into strings, copies everything into the PageParams of a new
 * DeliveryDetailQueryAction, opens it in the MDI area and closes itself.
 * DeliveryDetailQueryAction's Initialize reads those PageParams back to show the date range and
 * warehouse labels. Its doQuery reopens the dialog, so each new query comes up as a new report
 * window. Its two zero-quantity buttons re-run the query with a redword flag and swap which button
 * is visible.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Pos.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Pos
{
    public class DeliveryDetailQueryAction : ReportBasePager<DeliveryDetailQueryForm, DeliveryDetailQueryServiceProxy> 
    {
        public override void Initialize() 
		{
			base.Initialize();
            // The stypeid column is shown only when SysData.IfSType is set.
            base.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            base.Form.startdate.Text = base.PageParams.GetValue<string>("startdate", "");
            base.Form.enddate.Text = base.PageParams.GetValue<string>("enddate", "");
            // For users whose ID is not "00001", each warehouse box shows the passed name in 【】
            // brackets, or a fixed bracketed label when the name is empty or absent. For user
            // "00001" the boxes keep their form text.
            if (UserInfo.UserID != "00001")
            {
                base.Form.ktypeid1.Text = string.IsNullOrEmpty(base.PageParams.GetValue<string>("kfullname1", "")) ? "【所辖仓库】" : "【" + base.PageParams.GetValue<string>("kfullname1", "") + "】";
                base.Form.ktypeid.Text = string.IsNullOrEmpty(base.PageParams.GetValue<string>("kfullname", "")) ? "【所辖仓库】" : "【" + base.PageParams.GetValue<string>("kfullname", "") + "】"; ;
            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT;
        }

        internal void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeliveryDetailInputlAction));
            action.ExecuteModal();
        }

        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Works on a clone so the pager's own QueryParams stay as they were; only the modified
            // copy goes to Refresh.
            IHashObject hashqueryParams = base.Form.grid.Pager.QueryParams.Clone();
            hashqueryParams["redword"] = "0";
            // The buttons swap in the callback after the refresh, so the visible button matches
            // the data shown; with redword "0", btnShowZero becomes the visible one.
            base.Form.grid.Pager.Refresh(hashqueryParams, () =>
            {
                base.Form.btnHiddenZero.IsVisible = false;
                base.Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject hashqueryParams = base.Form.grid.Pager.QueryParams.Clone();
            // Mirror of doHiddenZeroQty: redword "1" is sent, and btnHiddenZero becomes the
            // visible button.
            hashqueryParams["redword"] = "1";
            base.Form.grid.Pager.Refresh(hashqueryParams, () =>
            {
                base.Form.btnHiddenZero.IsVisible = true;
                base.Form.btnShowZero.IsVisible = false;
            });
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the selected grid row in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid, 0);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public DeliveryDetailQueryAction(DeliveryDetailQueryForm form)
            : base(form)
        { }
        public DeliveryDetailQueryAction() { }
        protected override DeliveryDetailQueryForm CreateForm()
        {
            return GamlReader.LoadForm<DeliveryDetailQueryForm>("Pos/DeliveryDetailQuery.gaml");
        }
    }

    public class DeliveryDetailInputlAction : ReportBasePager<DeliveryDetailInputlForm, DeliveryDetailInputlServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.stypePanel.IsVisible = SysData.IfSType;
            base.Form.startdate.Text = SysData.MothFirstDay;
            base.Form.enddate.Text = SysData.CruDate;
            // Without the LIMIT_AUDITING_BILL_BTYPE right, the etype selector gets "islimit=0" as
            // its Params.
            if (!Limit.LIMIT_AUDITING_BILL_BTYPE) base.Form.etype.Params = "islimit=0";
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hash = base.Form.SaveData();
            // When UserConfig.saveinput is on, the current input is saved as the default scheme
            // before the report opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // Dates are turned into strings because the report reads startdate and enddate back
            // with GetValue<string> into its date boxes.
            hash["startdate"] = DateUtils.DateToStr(hash["startdate"]);
            hash["enddate"] = DateUtils.DateToStr(hash["enddate"]);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeliveryDetailQueryAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            // The dialog closes only after the report window has been opened with its parameters.
            base.Form.Close();
        }
        public DeliveryDetailInputlAction(DeliveryDetailInputlForm form) : base(form) { }
        public DeliveryDetailInputlAction() { }
        protected override DeliveryDetailInputlForm CreateForm()
        {
            return GamlReader.LoadForm<DeliveryDetailInputlForm>("Pos/DeliveryDetailInputl.gaml");
        }
    }
}
