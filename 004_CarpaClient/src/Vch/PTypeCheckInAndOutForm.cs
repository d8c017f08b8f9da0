namespace CarpaClient.vch
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using MediaPlayer = Galbenia.Windows.Controls.MediaPlayer;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.ComponentModel;

    public class PTypeCheckInAndOutForm : Form
    {
        /// <summary>
        /// The using alias makes MediaPlayer the Galbenia.Windows.Controls type, not the
        /// System.Windows.Media type, even though both namespaces are imported.
        /// </summary>
        internal MediaPlayer ErrorSound;
        internal RadioButtonList rblCheckType;
        internal Label lbDate;
        internal Label lbOperator;
        internal CheckBox CbUnique;
        internal NumberEdit EntryCodeQty;
        internal TextEdit EntryCode;
        internal XWGrid gridLeft;
        internal XWGrid gridRight;
        /// <summary>
        /// btnSave is kept as a field and fetched by its own name, not a generated one.
        /// </summary>
        internal Button btnSave;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ErrorSound = base.GetControl<MediaPlayer>("ErrorSound");
            this.rblCheckType = base.GetControl<RadioButtonList>("rblCheckType");
            this.lbDate = base.GetControl<Label>("lbDate");
            this.lbOperator = base.GetControl<Label>("lbOperator");
            this.CbUnique = base.GetControl<CheckBox>("CbUnique");
            this.EntryCodeQty = base.GetControl<NumberEdit>("EntryCodeQty");
            this.EntryCode = base.GetControl<TextEdit>("EntryCode");
            this.gridLeft = base.GetControl<XWGrid>("gridLeft");
            this.gridRight = base.GetControl<XWGrid>("gridRight");
            this.btnSave = base.GetControl<Button>("btnSave");
            PTypeCheckInAndOutAction action = (PTypeCheckInAndOutAction)this.Action;
            // onFormClose runs when the form raises its own Closing event, with CancelEventArgs as
            // its argument type.
            base.Closing += new EventHandler<CancelEventArgs>(action.onFormClose);
            this.CbUnique.Click += new EventHandler(action.OnCbUnique);
            // EnterPress passes EnterPressEventArgs, so OnEntryCode must accept that type and not
            // plain EventArgs.
            this.EntryCode.EnterPress += new EventHandler<EnterPressEventArgs>(action.OnEntryCode);
            // Only gridLeft has a deletion hook. Row deletions in gridRight reach no handler from
            // this form.
            this.gridLeft.SelectedRowDeleting += new EventHandler<CancelEventArgs>(action.OnSelectedRowDeleting);
            this.btnSave.Click += new EventHandler(action.doSave);
        }

        public PTypeCheckInAndOutForm()
        {
        }
    }
}
