/*
 * Fetches four named controls into fields and a button into a local. It then sends the button's
 * Click to the doConfirm method of the form's DraftBillCopyOtherBillAction, which is the only
 * event this form wires.
 */
using System;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Vch
{
    public class DraftBillCopyOtherBillForm : Galbenia.Windows.Controls.Form
    {
		internal Galbenia.Windows.Controls.HiddenField billnumberid;
		
		internal Galbenia.Windows.Controls.HiddenField fbilltype;
		
		internal Galbenia.Windows.Controls.DropDownEdit djtype;
		
		internal Galbenia.Windows.Controls.ListBox billtype;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.billnumberid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billnumberid");
			this.fbilltype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fbilltype");
			this.djtype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("djtype");
			this.billtype = this.GetControl<Galbenia.Windows.Controls.ListBox>("billtype");
			// The button is kept only in a local, so its Click can be attached nowhere in this
			// class but here.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			DraftBillCopyOtherBillAction action;;
		    // The cast fails unless the form's Action is a DraftBillCopyOtherBillAction.
		    action = ((DraftBillCopyOtherBillAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
    }
}
