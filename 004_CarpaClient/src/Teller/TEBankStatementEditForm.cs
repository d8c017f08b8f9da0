/*
 * Gets the controls of a bank statement edit screen by name and sends their events to a
 * TEBankStatementEditAction: form load, two events of the settlement drop-down, two events of the
 * bank account selector, and the OK button. The lookups come before the cast and subscriptions
 * because each subscription reads a field set above it. The hidden fields, the label, the date,
 * text and number edits, the other selectors and the checkbox get no handler here. They are only
 * exposed as internal fields for other code in the assembly.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaClient;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Teller
{
    public class TEBankStatementEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField Stype;
        internal Galbenia.Windows.Controls.HiddenField ID;
        internal Galbenia.Windows.Controls.HiddenField AtypeCid;
        internal Galbenia.Windows.Controls.Label Sfullname;
        internal Galbenia.Windows.Controls.DateEdit BusinessDate;
        internal Galbenia.Windows.Controls.DropDownEdit FSettleid;
        internal Galbenia.Windows.Controls.TextEdit FSettleno;
        internal Galbenia.Windows.Controls.TextEdit BusinessId;
        internal Galbenia.Windows.Controls.TextEdit Banktellername;
        internal Galbenia.Windows.Controls.XWSelectorEdit Teller;
        internal Galbenia.Windows.Controls.XWSelectorEdit BankAccount;
        internal Galbenia.Windows.Controls.NumberEdit FDebit;
        internal Galbenia.Windows.Controls.NumberEdit FCredit;
        internal Galbenia.Windows.Controls.XWSelectorEdit cid;
        internal Galbenia.Windows.Controls.TextEdit Rate;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal Galbenia.Windows.Controls.CheckBox Continued;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.Stype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Stype");
            this.ID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ID");
            this.AtypeCid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("AtypeCid");
            this.Sfullname = base.GetControl<Galbenia.Windows.Controls.Label>("Sfullname");
            this.BusinessDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BusinessDate");
            this.FSettleid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FSettleid");
            this.FSettleno = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FSettleno");
            this.BusinessId = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BusinessId");
            this.Banktellername = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Banktellername");
            this.Teller = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Teller");
            this.BankAccount = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BankAccount");
            this.FDebit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("FDebit");
            this.FCredit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("FCredit");
            this.cid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cid");
            this.Rate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Rate");
            this.Summary = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.Continued = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Continued");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws InvalidCastException if Action is any other type, and then no
            // handler below is attached.
            TEBankStatementEditAction action = (TEBankStatementEditAction)this.Action;
            // Loaded is subscribed on the form itself, not on a child control, so doFormLoaded
            // responds to the form as a whole.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // FSettleid has two separate handlers. DataBind goes to doFSettleidBind and Change
            // goes to doFSettleidChange, so binding the drop-down and changing its value run
            // different code.
            this.FSettleid.Change += new System.EventHandler(action.doFSettleidChange);
            this.FSettleid.DataBind += new System.EventHandler(action.doFSettleidBind);
            // SelectorSelected delivers SelectorSelectedEventArgs to doBankAccountSelected. The
            // Change handler below gets only plain EventArgs, which carry no data of their own.
            this.BankAccount.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBankAccountSelected);
            this.BankAccount.Change += new System.EventHandler(action.doBankAccountChange);
            // btnOk is the only button on this form; its Click runs doConfirm.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

        public TEBankStatementEditForm()
        {
        }
    }
}
