/*
 * Connects the controls of an audit form to a BillAuditAction. InitializeAction fetches hidden
 * fields, a label, eight category buttons, a select-all check box, the grid with two text columns
 * and several command buttons, then subscribes action methods. The form's own Loaded event calls
 * doLoaded; the category buttons all share doChangeCategory; grid binding, row double-click and
 * the two columns' display text feed their own handlers; and the remaining buttons run query,
 * view, modify, copy, start and stop handlers.
 */
namespace CarpaClient.Auditing
{
    using System;
    using Galbenia.Windows.Controls;

    #region BillAuditForm
    public class BillAuditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField billInfo;

        internal Galbenia.Windows.Controls.HiddenField stypeFullName;

        internal Galbenia.Windows.Controls.TextLabel stype;

        /// <summary>
        /// Eight name buttons, name1 to name10 without 4 and 7, are declared, and all of them route
        /// to one handler below.
        /// </summary>
        internal Galbenia.Windows.Controls.Button name1;

        internal Galbenia.Windows.Controls.Button name2;

        internal Galbenia.Windows.Controls.Button name3;

        internal Galbenia.Windows.Controls.Button name5;

        internal Galbenia.Windows.Controls.Button name6;

        internal Galbenia.Windows.Controls.Button name8;

        internal Galbenia.Windows.Controls.Button name9;

        internal Galbenia.Windows.Controls.Button name10;

        internal Galbenia.Windows.Controls.Label categoryName;

        internal Galbenia.Windows.Controls.CheckBox cbx_All;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button btnStype;

        internal Galbenia.Windows.Controls.Button btnStypeCopy;

        internal Galbenia.Windows.Controls.Button btnStart;

        internal Galbenia.Windows.Controls.Button btnStop;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.billInfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billInfo");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeFullName");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.name1 = this.GetControl<Galbenia.Windows.Controls.Button>("name1");
            this.name2 = this.GetControl<Galbenia.Windows.Controls.Button>("name2");
            this.name3 = this.GetControl<Galbenia.Windows.Controls.Button>("name3");
            this.name5 = this.GetControl<Galbenia.Windows.Controls.Button>("name5");
            this.name6 = this.GetControl<Galbenia.Windows.Controls.Button>("name6");
            this.name8 = this.GetControl<Galbenia.Windows.Controls.Button>("name8");
            this.name9 = this.GetControl<Galbenia.Windows.Controls.Button>("name9");
            this.name10 = this.GetControl<Galbenia.Windows.Controls.Button>("name10");
            this.categoryName = this.GetControl<Galbenia.Windows.Controls.Label>("categoryName");
            this.cbx_All = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cbx_All");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The two text columns are held only in locals; after this method only their
            // GetDisplayText subscriptions link them to the action.
            Galbenia.Windows.Controls.TextColumn ___卍grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn ___卍grid卍textColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn2");
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnStypeCopy = this.GetControl<Galbenia.Windows.Controls.Button>("btnStypeCopy");
            this.btnStart = this.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");

            // The explicit cast throws InvalidCastException unless Action is a BillAuditAction, so
            // every subscription below depends on that type being set first.
            CarpaClient.Auditing.BillAuditAction thisAction = ((CarpaClient.Auditing.BillAuditAction)(this.Action));
            // Loaded is subscribed on the form itself, so doLoaded runs for the form's load event
            // rather than for any single control.
            this.Loaded += new System.EventHandler(thisAction.doLoaded);
            // All eight category buttons share doChangeCategory, so the handler has to tell them
            // apart through the sender; another category button would need its own lookup and
            // subscription here.
            this.name1.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name2.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name3.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name5.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name6.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name8.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name9.Click += new System.EventHandler(thisAction.doChangeCategory);
            this.name10.Click += new System.EventHandler(thisAction.doChangeCategory);
            // The select-all box is wired through Click, so SelectAllChange is bound to the click
            // event rather than to a value-change event.
            this.cbx_All.Click += new System.EventHandler(thisAction.SelectAllChange);
            // doViewProcess is reached both by a row double-click and by ___button1, so it cannot
            // rely on the sender being the grid.
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.doViewProcess);
            // OnGridChange runs after each data bind, so the action hears of every rebinding of
            // the grid's rows.
            this.grid.AfterDataBind += new System.EventHandler(thisAction.OnGridChange);
            // Both text columns ask GetDateDisplay for their display text, so one formatting rule
            // covers both columns.
            ___卍grid卍textColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(thisAction.GetDateDisplay);
            ___卍grid卍textColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(thisAction.GetDateDisplay);
            ___button1.Click += new System.EventHandler(thisAction.doViewProcess);
            this.btnStype.Click += new System.EventHandler(thisAction.doQuery);
            ___button2.Click += new System.EventHandler(thisAction.doModifyProcess);
            this.btnStypeCopy.Click += new System.EventHandler(thisAction.doStypeCopy);
            this.btnStart.Click += new System.EventHandler(thisAction.StartAuditFlow);
            this.btnStop.Click += new System.EventHandler(thisAction.StopAuditFlow);
        }

        /// <summary>
        /// Construction does nothing; the control fields are null until InitializeAction runs.
        /// </summary>
        public BillAuditForm()
        {
        }
    }
    #endregion
}
