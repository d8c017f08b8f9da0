/*
 * Fetches nine editor controls named in three groups (d11–d13, d21–d23, d31–d33), each with two
 * DropDownEdits and one NumberEdit, plus an OK button. It then routes the OK click to doConfirm on
 * the form's StockAlermPlSetAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.Stock
{
    public class StockAlermPlSetForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// In each group the suffixes 1 and 2 are DropDownEdit and 3 is NumberEdit. The GetControl
        /// calls below request the same type per suffix.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit d11;
        internal Galbenia.Windows.Controls.DropDownEdit d12;
        internal Galbenia.Windows.Controls.NumberEdit d13;
        internal Galbenia.Windows.Controls.DropDownEdit d21;
        internal Galbenia.Windows.Controls.DropDownEdit d22;
        internal Galbenia.Windows.Controls.NumberEdit d23;
        internal Galbenia.Windows.Controls.DropDownEdit d31;
        internal Galbenia.Windows.Controls.DropDownEdit d32;
        internal Galbenia.Windows.Controls.NumberEdit d33;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.d11 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d11");
            this.d12 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d12");
            this.d13 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d13");
            this.d21 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d21");
            this.d22 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d22");
            this.d23 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d23");
            this.d31 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d31");
            this.d32 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("d32");
            this.d33 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d33");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException before the click is bound if Action is not a
            // StockAlermPlSetAction.
            StockAlermPlSetAction action = ((StockAlermPlSetAction)(this.Action));
            // The editors get no Change handlers; the OK click is the only path from this form
            // into the action in this method.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion
    }
}
