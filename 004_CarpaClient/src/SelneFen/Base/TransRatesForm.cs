/*
 * Binds the grid and btnOk of a form and sends btnOk clicks to doOk on the TransRatesAction cast
 * from this.Action; the grid gets no event subscription here.
 */
using CarpaClient.Base;
namespace SelneFen.Base
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class TransRatesForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // If Action has a different type, this cast throws InvalidCastException.
            TransRatesAction __action = (TransRatesAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.doOk);
        }
    }
}
