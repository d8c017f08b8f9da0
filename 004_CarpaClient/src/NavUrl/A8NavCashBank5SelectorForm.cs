/*
 * Binds the selector form's controls to fields by their layout names: a panel holding the stype
 * selector, a mode drop-down, a numeric Top field and an OK button. The OK click is sent to the
 * attached A8NavCashBank5SelectorAction's doOk, which reads these fields.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.NavUrl
{
    public class A8NavCashBank5SelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.DropDownEdit Mode;
        internal Galbenia.Windows.Controls.NumberEdit Top;
        internal Galbenia.Windows.Controls.Button btnOk;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.Mode = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Mode");
            this.Top = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Top");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException if the form is attached to another action type,
            // so form and action must be paired.
            A8NavCashBank5SelectorAction action = ((A8NavCashBank5SelectorAction)(this.Action));
            this.btnOk.Click += action.doOk;

        }
    }
}
