/*
 * Binds the retail sales-by-date view's editors, selectors, grid and layer buttons to internal
 * fields. It wires three clicks to UQueryRetailDateSaleForTreeAction: button1 to doStat, btnLine
 * to doShowLine and btnDetail to doShowDetail. All controls are fetched before any handler is
 * attached, because the += lines act on the fields just filled.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UQueryRetailDateSaleForTreeForm : Form
    {

        internal HPanel BranchGroup;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit sPtype;

        internal XWSelectorEdit sBtype;

        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;

        /// <summary>
        /// btnPre and btnNext are kept as fields, but no handler is attached to them here.
        /// </summary>
        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        internal Button btnLine;

        internal Button btnDetail;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            // button1 is only a local, and its Click, bound below, is what starts doStat.
            Button button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnLine = this.GetControl<Button>("btnLine");
            this.btnDetail = this.GetControl<Button>("btnDetail");
            // The cast throws InvalidCastException if Action is another type.
            UQueryRetailDateSaleForTreeAction action = ((UQueryRetailDateSaleForTreeAction)(this.Action));
            button1.Click += new System.EventHandler(action.doStat);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            this.btnDetail.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
