/*
 * Runs the history detail ledger page for a current-account subject. It loads its layout from a
 * gaml form, copies the start and end dates from the page parameters into the header, and relabels
 * the prior-balance text and the three amount columns in receivable terms. Print and export rights
 * come from the shared inner-account query permissions. The toolbar handlers re-run the pager with
 * a different showredword flag and swap which zero-balance button is shown. The row handlers pass
 * bill opening, tooltips and row styling to traveler helpers.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    ///往来科目历史明细账
    /// </summary>
    public class InnerArHistoryQueryDetailAction : ReportBasePager<InnerArHistoryQueryDetailForm, InnerArHistoryQueryDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Init writes straight into the form's controls, so it runs only after the base
            // initialisation has finished.
            Init();
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIE_STYPE_INNERARQUERY_PRINT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIE_STYPE_INNERARQUERY_EXPORT;
        }
        #region 初始化
        private void Init()
        {
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
            Form.pretext.Text = "此前应收余额：";
            // The label text and the ReportField value both use the receivable wording, so the
            // printed report matches the on-screen caption.
            Form.pretotal.ReportField = "此前应收余额";
            Form.grid.Columns["add"].Caption = "应收增加";
            Form.grid.Columns["reduce"].Caption = "应收减少";
            Form.grid.Columns["ystotal"].Caption = "应收余额";
        }
        #endregion

        #region 显示单据

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the currently selected grid row in audit mode. The 0 is passed
            // to the traveler unchanged.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        #endregion

        #region 鼠标移动改变单据Form相应的属性

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        #endregion

        #region 显示、隐藏余额为0的单据

        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Only showredword changes, on a clone of the pager's current query params, so the
            // date range and other filters carry into the new query. The value 0 goes with the
            // zero-balance rows being hidden.
            var ho = Form.grid.Pager.QueryParams.Clone();
            ho["showredword"] = "0";
            Form.grid.Pager.Refresh(ho, () =>
            {
                // The buttons swap inside the Refresh callback. Exactly one of btnHiddenZero and
                // btnShowZero stays visible, and it offers the opposite of the current state.
                Form.btnHiddenZero.IsVisible = false; Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            var ho = Form.grid.Pager.QueryParams.Clone();
            ho["showredword"] = "1";
            // This mirrors doHiddenZeroQty with showredword "1", which makes the hide button
            // visible again.
            Form.grid.Pager.Refresh(ho, () => { Form.btnHiddenZero.IsVisible = true; Form.btnShowZero.IsVisible = false; });
        }
        #endregion

        #region 改变Row属性
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        public void doFormLoading(object sender, EventArgs e)
        {
        }

        #region PageAction 成员

        public InnerArHistoryQueryDetailAction(InnerArHistoryQueryDetailForm form)
            : base(form)
        {
        }

        public InnerArHistoryQueryDetailAction()
        {
        }

        protected override InnerArHistoryQueryDetailForm CreateForm()
        {
            // The form layout is read from this gaml path. CreateForm is the base class's hook for
            // building the page's form.
            return GamlReader.LoadForm<InnerArHistoryQueryDetailForm>("Account/InnerArHistoryQueryDetail.gaml");
        }

        #endregion
    }
}
