/*
 * Detail list of receivables and payables by department and employee, where the stype column and
 * print button follow system settings. Sorting, bill opening, row tips and row colouring go to
 * shared traveler helpers. The two zero-quantity handlers refresh the grid's pager with
 * showredword changed. Once the refresh completes, they swap which of btnHiddenZero and
 * btnShowZero is visible, so only the opposite action is offered.
 */
namespace CarpaClient.Account
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;

    public class DepEmployeeArApDetailAction : PageAction<DepEmployeeArApDetailForm, DepEmployeeArApDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            AppUtils.PrintButtonVisible(this.Form.btnPrint);
        }
        public void doSort(object sender, EventArgs e)
        {
            // The three lists line up by position: the second label sorts by b.billcode and the
            // fifth by b.id, and def holds the indices 0 to 4. fsValue 1 with its note means the
            // checkbox selects ascending order.
            string txt = "按单据日期排序,按单据编号排序,按单据类型排序,按经手人排序,按单据真实过账顺序排序";
            string val = "b.billdate,b.billcode,b.billtype,b.etypeid,b.id";
            string def = "0,1,2,3,4";
            string fsNote = "选中即按升序排列";
            string fsValue = "1";
            new SortNormalTraveler(txt, val, def, fsNote, fsValue).Sort(this.Form.grid);
        }
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Starts from the pager's current query params so the other conditions stay as they
            // are; showredword 0 hides the zero rows and 1 shows them, matching the button swap in
            // the callback.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "0";
            this.Form.grid.Pager.Refresh(queryParams, delegate
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "1";
            this.Form.grid.Pager.Refresh(queryParams, delegate
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        public DepEmployeeArApDetailAction(DepEmployeeArApDetailForm form)
            : base(form)
        {
        }
        public DepEmployeeArApDetailAction()
            : base()
        {
        }
        protected override DepEmployeeArApDetailForm CreateForm()
        {
            return GamlReader.LoadForm<DepEmployeeArApDetailForm>("Account/DepEmployeeArApDetail.gaml");
        }

        /// <summary>
        /// Same button swap as the doHiddenZeroQty refresh callback.
        /// </summary>
        private void HideZoreQty()
        {
            this.Form.btnHiddenZero.IsVisible = false;
            this.Form.btnShowZero.IsVisible = true;
        }
        /// <summary>
        /// Same button swap as the doShowZeroQty refresh callback.
        /// </summary>
        private void ShowZoreQty()
        {
            this.Form.btnHiddenZero.IsVisible = true;
            this.Form.btnShowZero.IsVisible = false;
        }
    }
}
