/*
 * Connects a journal-entry edit form to its TEJournalEditAction. InitializeAction resolves by name
 * the hidden fields, labels, date, selectors, settlement dropdown and text box, debit and credit
 * number editors, summary, Continued checkbox and OK button. It then routes Loaded to
 * doFormLoaded. The TeVoucher, BankAccount and TeAtype selectors each report SelectorSelected and
 * Change, FSettleid reports Change and DataBind, and btnOk's Click goes to doConfirm. Controls
 * such as cid, Rate, Teller, FDebit and FCredit get no handlers here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Teller
{
    public class TEJournalEditForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField Stype;
        internal Galbenia.Windows.Controls.HiddenField ID;
        internal Galbenia.Windows.Controls.HiddenField IsCash;
        internal Galbenia.Windows.Controls.HiddenField AtypeCid;
        internal Galbenia.Windows.Controls.Label StypeName;
        internal Galbenia.Windows.Controls.DateEdit BusinessDate;
        internal Galbenia.Windows.Controls.XWSelectorEdit TeVoucher;
        internal Galbenia.Windows.Controls.XWSelectorEdit BankAccount;
        internal Galbenia.Windows.Controls.Label BankAccountNo;
        internal Galbenia.Windows.Controls.XWSelectorEdit TeAtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit cid;
        internal Galbenia.Windows.Controls.TextEdit Rate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Teller;
        internal Galbenia.Windows.Controls.DropDownEdit FSettleid;
        internal Galbenia.Windows.Controls.TextEdit FSettleno;
        internal Galbenia.Windows.Controls.NumberEdit FDebit;
        internal Galbenia.Windows.Controls.NumberEdit FCredit;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal Galbenia.Windows.Controls.CheckBox Continued;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Stype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Stype");
            ID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ID");
            IsCash = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsCash");
            AtypeCid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("AtypeCid");
            StypeName = base.GetControl<Galbenia.Windows.Controls.Label>("StypeName");
            BusinessDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BusinessDate");
            TeVoucher = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("TeVoucher");
            BankAccount = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BankAccount");
            BankAccountNo = base.GetControl<Galbenia.Windows.Controls.Label>("BankAccountNo");
            TeAtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("TeAtype");
            cid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cid");
            Rate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Rate");
            // The namespace CarpaClient.Teller shares its last part with this field's name. The
            // this. prefix makes it plain to the reader that the field, not the namespace, is
            // being assigned.
            this.Teller = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Teller");
            FSettleid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FSettleid");
            FSettleno = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FSettleno");
            FDebit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("FDebit");
            FCredit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("FCredit");
            Summary = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            Continued = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Continued");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast runs after all twenty lookups; if base.Action is another type it throws
            // InvalidCastException and none of the handlers below are attached.
            TEJournalEditAction action = (TEJournalEditAction)base.Action;
            base.Loaded += action.doFormLoaded;
            // For each selector, SelectorSelected and Change go to different handlers. Logic that
            // must run both when the user picks from the selector and when the value changes has
            // to be present in both.
            TeVoucher.SelectorSelected += action.doVoucherSelected;
            TeVoucher.Change += action.doVoucherChange;
            BankAccount.SelectorSelected += action.doBankAccountSelected;
            BankAccount.Change += action.doBankAccountChange;
            TeAtype.SelectorSelected += action.doTeAtypeSelected;
            TeAtype.Change += action.doTeAtypeChange;
            FSettleid.Change += action.doFSettleidChange;
            // FSettleid's DataBind is routed separately from its Change, to doFSettleidBind.
            FSettleid.DataBind += action.doFSettleidBind;
            btnOk.Click += action.doConfirm;
        }

        public TEJournalEditForm()
        {
        }
    }
}
