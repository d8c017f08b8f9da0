/*
 * Binds two XWSelectorEdit controls, dtypeFullName and etypeFullName, plus btnOk, and routes btnOk
 * clicks to btnOk_Click on the AddDtypeEtypeAction cast from this.Action.
 */
using CarpaClient.Base;
namespace SelneFen.Base
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class AddDtypeEtypeForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Neither selector has an event subscribed in this method, so editing them raises nothing
        /// into the action from this class.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            AddDtypeEtypeAction __action = (AddDtypeEtypeAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.btnOk_Click);
        }
    }
}
