/*
 * Binds the capital voucher form to its markup. InitializeAction looks up a page control, two tab
 * pages that each hold a Run control, and a close button by their string names, then casts the
 * form's Action to AccessVoucherForCapitalAction; no handler is attached.
 */
using System;

namespace CarpaClient.AC
{
    public class AccessVoucherForCapitalForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.PageControl VoucherPage;
        internal Galbenia.Windows.Controls.TabPage CapitalOutTab;
        internal Galbenia.Windows.Controls.Run CapitalOutUrl;
        internal Galbenia.Windows.Controls.TabPage CapitalInTab;
        internal Galbenia.Windows.Controls.Run CapitalInUrl;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this binding method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.VoucherPage = this.GetControl<Galbenia.Windows.Controls.PageControl>("VoucherPage");
            this.CapitalOutTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("CapitalOutTab");
            this.CapitalOutUrl = this.GetControl<Galbenia.Windows.Controls.Run>("CapitalOutUrl");
            this.CapitalInTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("CapitalInTab");
            this.CapitalInUrl = this.GetControl<Galbenia.Windows.Controls.Run>("CapitalInUrl");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast throws InvalidCastException when the form was given an action of another
            // type, so a mismatched pairing shows up as soon as the form initializes.
            AccessVoucherForCapitalAction act = (AccessVoucherForCapitalAction)this.Action;
        }
    }
}
