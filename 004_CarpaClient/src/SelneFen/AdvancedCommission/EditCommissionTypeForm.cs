/*
 * Binds the efullname text edit and the btnOk button of a small edit form, then sends btnOk clicks
 * to doConfirm on the EditCommissionTypeAction cast from this.Action.
 */
using CarpaClient.AdvancedCommission;
namespace SelneFen.AdvancedCommission
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class EditCommissionTypeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit efullname;
        /// <summary>
        /// Stored in a field, so code with internal access can reach the button after
        /// initialization.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.efullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("efullname");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            EditCommissionTypeAction __action = (EditCommissionTypeAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
