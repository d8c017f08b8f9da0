/*
 * Binds a bill draft input form to its action. InitializeAction looks up each named control and
 * stores it in an internal field, so the action can read and change it. It then routes the confirm
 * button's click to the action's doConfirm. Until that method has run, every field holds its
 * default of null.
 */
namespace CarpaClient.LendBorrow
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;

    public class BorrowLendBillDraftInputForm : Form
    {
        internal HiddenField emp;

        internal HiddenField btype;

        internal HiddenField stock;

        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal DropDownEdit listItem1;

        internal HPanel stypePanel;

        internal XWSelectorEdit stypeFullName;

        internal DropDownEdit shzt;

        internal Button defaultScheme;

        /// <summary>
        /// The debugger steps over this method. It reads this.Action, so the action must be
        /// assigned before the call. An action of another type throws InvalidCastException at the
        /// cast, and a null one makes the handler binding throw.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.emp = this.GetControl<HiddenField>("emp");
            this.btype = this.GetControl<HiddenField>("btype");
            this.stock = this.GetControl<HiddenField>("stock");
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.listItem1 = this.GetControl<DropDownEdit>("listItem1");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.shzt = this.GetControl<DropDownEdit>("shzt");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            // The confirm button gets no field, only this local, because it is needed just to
            // attach its handler.
            Button _button1 = this.GetControl<Button>("__button1");
            BorrowLendBillDraftInputAction action = ((BorrowLendBillDraftInputAction)(this.Action));
            // Clicking the button calls doConfirm with the button as sender. This is the only
            // event wired on this form.
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
