/*
 * Offers two radio buttons and a checkbox, then sends the OK click to
 * PtypeLineSelectAction.doConfirm. The option controls are exposed as fields and have no handlers
 * of their own.
 */
using System;

namespace CarpaClient.Base
{
    public class PtypeLineSelectForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.RadioButton radAll;
        internal Galbenia.Windows.Controls.RadioButton radOne;
        internal Galbenia.Windows.Controls.CheckBox chkvpath;
        internal Galbenia.Windows.Controls.Button btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.radAll = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radAll");
            this.radOne = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radOne");
            this.chkvpath = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkvpath");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");

            // The cast throws InvalidCastException for any other action type.
            PtypeLineSelectAction act = (PtypeLineSelectAction)this.Action;
            this.btnOK.Click += new EventHandler(act.doConfirm);
        }
    }
}
