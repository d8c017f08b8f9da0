/*
 * Stores five check boxes in internal fields and connects the single button's click to doConfirm
 * on the form's action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Sale
{
    public class SaleCostCxBillConfigForm : Form
    {
        /// <summary>
        /// The check boxes get no event handlers in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox b1;
        internal Galbenia.Windows.Controls.CheckBox b2;
        internal Galbenia.Windows.Controls.CheckBox b3;
        internal Galbenia.Windows.Controls.CheckBox b4;
        internal Galbenia.Windows.Controls.CheckBox b5;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            b1 = GetControl<Galbenia.Windows.Controls.CheckBox>("b1");
            b2 = GetControl<Galbenia.Windows.Controls.CheckBox>("b2");
            b3 = GetControl<Galbenia.Windows.Controls.CheckBox>("b3");
            b4 = GetControl<Galbenia.Windows.Controls.CheckBox>("b4");
            b5 = GetControl<Galbenia.Windows.Controls.CheckBox>("b5");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The action type is from the SelneFen.Sale namespace, not CarpaClient.Sale as the
            // form is. Action must be that exact type, or the cast throws InvalidCastException.
            SelneFen.Sale.SaleCostCxBillConfigAction __action = (SelneFen.Sale.SaleCostCxBillConfigAction)Action;
            __button1.Click += __action.doConfirm;
        }
    }
}
