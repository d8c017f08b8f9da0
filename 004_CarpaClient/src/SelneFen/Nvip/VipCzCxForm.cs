/*
 * Links a one-grid form to VipCzCxAction: grid is kept in a field and the lone button's click
 * calls doInput.
 */
using CarpaClient.Nvip;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.Nvip
{
	public class VipCzCxForm : Form
	{
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1;
            VipCzCxAction __act;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is not a VipCzCxAction, and the
            // button is then never wired.
            __act = ((VipCzCxAction)(this.Action));
            __button1.Click += new System.EventHandler(__act.doInput);
        }
    }
}
