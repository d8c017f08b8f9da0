/*
 * Binds the receipt-type chooser's hidden fields, title label, filter box and grid, plus three
 * unnamed buttons. Their events go to ChooseReceiptTypeAction, which lets the user filter, show
 * all, or confirm a row.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class ChooseReceiptTypeForm : Form
    {
        internal HiddenField Billtype;
        internal HiddenField Billtypename;
        internal Label titlelable;
        internal TextEdit Filter;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Billtype = base.GetControl<HiddenField>("Billtype");
            this.Billtypename = base.GetControl<HiddenField>("Billtypename");
            this.titlelable = base.GetControl<Label>("titlelable");
            this.Filter = base.GetControl<TextEdit>("Filter");
            // The unnamed buttons are fetched by their "__buttonN" names and held as locals. They
            // are needed only for wiring.
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            ChooseReceiptTypeAction action = (ChooseReceiptTypeAction)base.Action;
            // Pressing Enter in Filter and clicking button1 reach the same doFilter handler, but
            // with different EventArgs types.
            this.Filter.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doFilter);
            button1.Click += new System.EventHandler(action.doFilter);
            // Enter on a grid row and a click on button3 both run doYes. The row path passes
            // CancelEventArgs, so the handler can cancel the key press.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doYes);
            button2.Click += new System.EventHandler(action.doAll);
            button3.Click += new System.EventHandler(action.doYes);
        }
    }
}
