/*
 * Fetches three hidden fields, four labels and a grid by name and hooks two grid events to
 * BalanceShowGoodsProcessAction. No button or form event is wired, so the action is reached only
 * through the grid's CellRendering and BeforeDataBind events.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using Label = Galbenia.Windows.Controls.Label;
    using CarpaClient.Utils;
    
    public class BalanceShowGoodsProcessForm : Form
    {
        internal HiddenField MoneyBillNumberId;
        internal HiddenField GoodsBillNumberId;
        internal HiddenField NoCost;
        internal Label BillCode;
        internal Label BillName;
        internal Label EfullName;
        internal Label GoodsCompleteTotal;
        internal XWGrid grid;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The lookups must precede the wiring, because grid has to be assigned before its
            // events can be subscribed; otherwise the += would throw NullReferenceException.
            this.MoneyBillNumberId = base.GetControl<HiddenField>("MoneyBillNumberId");
            this.GoodsBillNumberId = base.GetControl<HiddenField>("GoodsBillNumberId");
            this.NoCost = base.GetControl<HiddenField>("NoCost");
            this.BillCode = base.GetControl<Label>("BillCode");
            this.BillName = base.GetControl<Label>("BillName");
            this.EfullName = base.GetControl<Label>("EfullName");
            this.GoodsCompleteTotal = base.GetControl<Label>("GoodsCompleteTotal");
            this.grid = base.GetControl<XWGrid>("grid");
            BalanceShowGoodsProcessAction action = ((BalanceShowGoodsProcessAction)(this.Action));
            this.grid.CellRendering += action.OnCellRendering;
            this.grid.BeforeDataBind += action.doSetReplaceText;
        }
    }
}
