/*
 * Wires a bank account edit form to Te_BankAccountEditAction. InitializeAction resolves controls
 * for code, name, account number, three selectors, a date, a label, a memo and two hidden fields
 * into internal fields. The action then gets four hooks: the form's Loaded event, changes of
 * sTypeId, selection in atypeId and the OK button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class Te_BankAccountEditForm : Form
    {
        internal HiddenField nid;
        internal HiddenField IsUse;
        internal TextEdit userCode;
        internal TextEdit fullName;
        internal TextEdit accountNumber;
        internal XWSelectorEdit sTypeId;
        internal XWSelectorEdit bankId;
        internal XWSelectorEdit atypeId;
        internal DateEdit createDate;
        internal Galbenia.Windows.Controls.Label Cid;
        internal MemoEdit comment;
        internal Galbenia.Windows.Controls.Button btnOk;

        public Te_BankAccountEditForm()
            : base()
        {
        }

        /// <summary>
        /// The control lookups come first because the subscriptions on sTypeId, atypeId and btnOk
        /// dereference those fields.
        /// </summary>
        protected override void InitializeAction()
        {
            this.nid = this.GetControl<HiddenField>("nid");
            this.IsUse = this.GetControl<HiddenField>("IsUse");
            this.userCode = this.GetControl<TextEdit>("userCode");
            this.fullName = this.GetControl<TextEdit>("fullName");
            this.accountNumber = this.GetControl<TextEdit>("accountNumber");
            this.sTypeId = this.GetControl<XWSelectorEdit>("sTypeId");
            this.bankId = this.GetControl<XWSelectorEdit>("bankId");
            this.atypeId = this.GetControl<XWSelectorEdit>("atypeId");
            this.createDate = this.GetControl<DateEdit>("createDate");
            this.Cid = this.GetControl<Galbenia.Windows.Controls.Label>("Cid");
            this.comment = this.GetControl<MemoEdit>("comment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // doLoaded is attached inside InitializeAction, so it runs only if Loaded is raised
            // after this line; a handler added later misses earlier raises.
            EventHandler action2 = ((Te_BankAccountEditAction)this.Action).doLoaded;
            this.Loaded += action2;

            // sTypeId notifies through the plain Change event, while atypeId below uses
            // SelectorSelected with SelectorSelectedEventArgs, so the two selectors reach the
            // action through different events.
            EventHandler action = ((Te_BankAccountEditAction)this.Action).doStypeChange;
            this.sTypeId.Change += action;

            EventHandler<SelectorSelectedEventArgs> action3 = ((Te_BankAccountEditAction)this.Action).doAtypeSelected;
            this.atypeId.SelectorSelected += action3;

            // The OK button is the last hook; like the others, it casts Action and throws
            // InvalidCastException if the type differs.
            EventHandler action4 = ((Te_BankAccountEditAction)this.Action).doOk;
            this.btnOk.Click += action4;
        }
    }
}
