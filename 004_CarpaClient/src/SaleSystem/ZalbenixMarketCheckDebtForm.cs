/*
 * Wires a screen with a date checkbox and a grid to the action cast from base.Action. Toggling
 * IsDateEnable calls DoChange, __button1 calls doStat, and both a row double-click and btnVeiw
 * call doShowVeiw.
 */
namespace CarpaClient.SaleSystem {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class ZalbenixMarketCheckDebtForm : Form {
        internal CheckBox IsDateEnable;
        internal DateEdit CQDate;
        internal XWGrid grid;
        internal Button btnVeiw;

        protected override void InitializeAction() {
            this.IsDateEnable = base.GetControl<CheckBox>("IsDateEnable");
            this.CQDate = base.GetControl<DateEdit>("CQDate");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnVeiw = base.GetControl<Button>("btnVeiw");
            ZalbenixMarketCheckDebtAction action = (ZalbenixMarketCheckDebtAction) base.Action;
            this.IsDateEnable.Change += new EventHandler(action.DoChange);
            button.Click += new EventHandler(action.doStat);
            // Double-click and btnVeiw share one handler, so both paths run the same code and any
            // change to doShowVeiw affects both.
            this.grid.RowDoubleClick += new EventHandler(action.doShowVeiw);
            this.btnVeiw.Click += new EventHandler(action.doShowVeiw);
        }
    }
}
