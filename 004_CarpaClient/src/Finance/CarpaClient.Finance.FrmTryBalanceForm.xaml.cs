/*
 * Binds a form that shows two matching columns of labels plus a result label, and sends its events
 * to FrmTryBalanceAction. Loading goes to DoLoading, key presses on the form go to OnCloseESC, and
 * the Confirm button goes to DoConfirmClick. The labels get no handlers; they are only looked up
 * and stored, so other code in the assembly can set or read them through these internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Finance
{
    public class FrmTryBalanceForm : Form
    {
        /// <summary>
        /// The labels ending in 1 and those ending in 2 form two matching sets: Asset, Debt,
        /// Equity, Cost, Loss and two footers each. Each set has one more debit or credit label
        /// beside it.
        /// </summary>
        internal Galbenia.Windows.Controls.Label Asset1;
        internal Galbenia.Windows.Controls.Label Debt1;
        internal Galbenia.Windows.Controls.Label Equity1;
        internal Galbenia.Windows.Controls.Label Cost1;
        internal Galbenia.Windows.Controls.Label Loss1;
        internal Galbenia.Windows.Controls.Label DFooter1;
        internal Galbenia.Windows.Controls.Label CFooter1;
        internal Galbenia.Windows.Controls.Label lbldebit;
        internal Galbenia.Windows.Controls.Label lblcredit;
        internal Galbenia.Windows.Controls.Label Asset2;
        internal Galbenia.Windows.Controls.Label Debt2;
        internal Galbenia.Windows.Controls.Label Equity2;
        internal Galbenia.Windows.Controls.Label Cost2;
        internal Galbenia.Windows.Controls.Label Loss2;
        internal Galbenia.Windows.Controls.Label DFooter2;
        internal Galbenia.Windows.Controls.Label CFooter2;
        internal Galbenia.Windows.Controls.Label lblResult;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each field is filled by fetching the control whose name equals the field name, so
            // renaming a control in the layout means changing its string here as well.
            this.Asset1 = base.GetControl<Galbenia.Windows.Controls.Label>("Asset1");this.Debt1 = base.GetControl<Galbenia.Windows.Controls.Label>("Debt1");this.Equity1 = base.GetControl<Galbenia.Windows.Controls.Label>("Equity1");this.Cost1 = base.GetControl<Galbenia.Windows.Controls.Label>("Cost1");this.Loss1 = base.GetControl<Galbenia.Windows.Controls.Label>("Loss1");this.DFooter1 = base.GetControl<Galbenia.Windows.Controls.Label>("DFooter1");this.CFooter1 = base.GetControl<Galbenia.Windows.Controls.Label>("CFooter1");this.lbldebit = base.GetControl<Galbenia.Windows.Controls.Label>("lbldebit");this.lblcredit = base.GetControl<Galbenia.Windows.Controls.Label>("lblcredit");this.Asset2 = base.GetControl<Galbenia.Windows.Controls.Label>("Asset2");this.Debt2 = base.GetControl<Galbenia.Windows.Controls.Label>("Debt2");this.Equity2 = base.GetControl<Galbenia.Windows.Controls.Label>("Equity2");this.Cost2 = base.GetControl<Galbenia.Windows.Controls.Label>("Cost2");this.Loss2 = base.GetControl<Galbenia.Windows.Controls.Label>("Loss2");this.DFooter2 = base.GetControl<Galbenia.Windows.Controls.Label>("DFooter2");this.CFooter2 = base.GetControl<Galbenia.Windows.Controls.Label>("CFooter2");this.lblResult = base.GetControl<Galbenia.Windows.Controls.Label>("lblResult");this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            FrmTryBalanceAction action = (FrmTryBalanceAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
            // The handler is attached to the whole form, so it sees key presses that reach the
            // form and not just those on one control. This code does no filtering by key, which
            // leaves any choice of key to OnCloseESC.
            this.KeyDown += new System.Windows.Input.KeyEventHandler(action.OnCloseESC);
            // Confirm is the field fetched above; subscribing before the lookup would throw on
            // null.
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
