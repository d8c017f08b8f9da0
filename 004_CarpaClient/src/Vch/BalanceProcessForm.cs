/*
 * Connects a form made of text labels, hidden fields, a grid and several buttons to a
 * BalanceProcessAction. InitializeAction first fills each field by looking up the control's string
 * name, then casts Action and attaches the handlers. The form's own Loading event goes to
 * onLoading. Grid double-clicks and four button clicks go to the action's other methods. The
 * fields are internal, so other code in the same assembly can read them once this method has run.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class BalanceProcessForm : Form
    {
        /// <summary>
        /// The hidden fields and text labels from here to Comment get no event handler in this
        /// method. They only carry or show values.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField BalanceType;
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.TextLabel BillDate;
        internal Galbenia.Windows.Controls.TextLabel BillCode;
        internal Galbenia.Windows.Controls.TextLabel TotalMoney;
        internal Galbenia.Windows.Controls.TextLabel TotalinMoney;
        internal Galbenia.Windows.Controls.TextLabel Efullname;
        internal Galbenia.Windows.Controls.TextLabel Bfullname;
        internal Galbenia.Windows.Controls.TextLabel Sfullname;
        internal Galbenia.Windows.Controls.TextLabel Comment;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnShowBill;
        internal Galbenia.Windows.Controls.Button btnReBalance;
        internal Galbenia.Windows.Controls.Button btnPtypeBalance;
        internal Galbenia.Windows.Controls.Button btnLanvatoBalance;
        /// <summary>
        /// btnPrint is fetched but not subscribed to here, so whatever printing it does is not
        /// wired by this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        protected override void InitializeAction()
        {
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.BalanceType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BalanceType");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextLabel>("BillCode");
            this.TotalMoney = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TotalMoney");
            this.TotalinMoney = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TotalinMoney");
            this.Efullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Efullname");
            this.Bfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Bfullname");
            this.Sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Sfullname");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Comment");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnReBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnReBalance");
            this.btnPtypeBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnPtypeBalance");
            this.btnLanvatoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnLanvatoBalance");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The cast throws InvalidCastException unless Action is a BalanceProcessAction, and no
            // subscription below runs in that case.
            BalanceProcessAction execAction = (BalanceProcessAction)this.Action;
            // onLoading is bound to the form's own Loading event rather than to a child control,
            // so it is the only handler here that is not tied to a user action on a specific
            // control.
            this.Loading += new EventHandler(execAction.onLoading);
            // Double-clicking a grid row and clicking btnShowBill both call doShowBill, so any
            // change to that handler affects both paths at once.
            this.grid.RowDoubleClick += new EventHandler(execAction.doShowBill);
            this.btnShowBill.Click += new EventHandler(execAction.doShowBill);
            this.btnReBalance.Click += new EventHandler(execAction.doReBalance);
            this.btnPtypeBalance.Click += new EventHandler(execAction.doShowPtypeBalance);
            this.btnLanvatoBalance.Click += new EventHandler(execAction.doShowLanvatoBalance);
        }
    }
}
