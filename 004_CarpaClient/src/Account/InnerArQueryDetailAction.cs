/*
 * Runs the detail ledger page for a current-account subject. It loads its gaml form, shows the
 * date range taken from the page parameters, labels the prior-balance total in receivable terms,
 * and shows the store-type fields only when SysData.IfSType is set. Print and export use the
 * inner-account query permissions. Toolbar handlers re-query the pager with a changed showredword
 * flag and swap the visible zero-balance button. Row events are passed to traveler helpers that
 * open the bill, set tooltips and style rows.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    ///往来科目明细账
    /// </summary>
    public class InnerArQueryDetailAction : ReportBasePager<InnerArQueryDetailForm, InnerArQueryDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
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
            // Here the prior-balance caption is set through Label, and the ReportField text keeps
            // the trailing colon.
            Form.pretext.Label = "此前应收余额：";
            Form.pretotal.ReportField = "此前应收余额：";
            // The stype and dfstype fields follow the same switch, so both appear or both stay
            // hidden.
            Form.stype.IsVisible = SysData.IfSType;
            Form.dfstype.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 显示单据

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the selected grid row in audit mode. The traveler receives 0
            // unchanged.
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
            // The current query params are cloned and only showredword is set to "0", so the other
            // filters stay as they are for the re-query.
            IHashObject ho = Form.grid.Pager.QueryParams.Clone();
            ho["showredword"] = "0";
            Form.grid.Pager.Refresh(ho, () =>
            {
                // The buttons swap in the Refresh callback, which leaves only the "show" button
                // visible while zero-balance rows are hidden.
                Form.btnHiddenZero.IsVisible = false; Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.Pager.QueryParams.Clone();
            // Setting "1" reverses doHiddenZeroQty, and the hide button comes back once the
            // refresh runs its callback.
            ho["showredword"] = "1";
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

        public InnerArQueryDetailAction(InnerArQueryDetailForm form)
            : base(form)
        {
        }

        public InnerArQueryDetailAction()
        {
        }

        protected override InnerArQueryDetailForm CreateForm()
        {
            // Builds the page form from its gaml layout file.
            return GamlReader.LoadForm<InnerArQueryDetailForm>("Account/InnerArQueryDetail.gaml");
        }

        #endregion
    }
}
