/*
 * Looks up the batch bill creation screen's controls by name into fields and connects three of
 * them to BatchCreatBillsAction. A change of the sVtype selector goes to OnVchTypeChange,
 * __button1 starts CreatBills and __button2 runs CleanData. All other controls, the nine hint
 * labels included, are only stored in fields.
 */
namespace CarpaClient.BillCenter {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class BatchCreatBillsForm : Form {
        internal XWSelectorEdit sVtype;
        internal NumberEdit BillCount;
        internal NumberEdit BakDlyCount;
        internal NumberEdit SetMaxQty;
        internal DropDownEdit SetAllSizeNum;
        internal NumberEdit SetPrice;
        /// <summary>
        /// _hint1 through _hint9 are fetched one by one under matching names, so adding another
        /// hint needs both a new field and a new GetControl line.
        /// </summary>
        internal Label _hint1;
        internal Label _hint2;
        internal Label _hint3;
        internal Label _hint4;
        internal Label _hint5;
        internal Label _hint6;
        internal Label _hint7;
        internal Label _hint8;
        internal Label _hint9;

        /// <summary>
        /// The action is obtained by casting base.Action, which must be a BatchCreatBillsAction or
        /// the cast throws. The sVtype subscription goes through the field, so it must stay after
        /// that field's lookup.
        /// </summary>
        protected override void InitializeAction() {
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.BillCount = base.GetControl<NumberEdit>("BillCount");
            this.BakDlyCount = base.GetControl<NumberEdit>("BakDlyCount");
            this.SetMaxQty = base.GetControl<NumberEdit>("SetMaxQty");
            this.SetAllSizeNum = base.GetControl<DropDownEdit>("SetAllSizeNum");
            this.SetPrice = base.GetControl<NumberEdit>("SetPrice");
            this._hint1 = base.GetControl<Label>("_hint1");
            this._hint2 = base.GetControl<Label>("_hint2");
            this._hint3 = base.GetControl<Label>("_hint3");
            this._hint4 = base.GetControl<Label>("_hint4");
            this._hint5 = base.GetControl<Label>("_hint5");
            this._hint6 = base.GetControl<Label>("_hint6");
            this._hint7 = base.GetControl<Label>("_hint7");
            this._hint8 = base.GetControl<Label>("_hint8");
            this._hint9 = base.GetControl<Label>("_hint9");
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            BatchCreatBillsAction action = (BatchCreatBillsAction) base.Action;
            // sVtype is the only control here wired through Change rather than Click. The action
            // therefore reacts as soon as the selection changes, not on a button press.
            this.sVtype.Change += new EventHandler(action.OnVchTypeChange);
            button.Click += new EventHandler(action.CreatBills);
            button2.Click += new EventHandler(action.CleanData);
        }
    }
}
