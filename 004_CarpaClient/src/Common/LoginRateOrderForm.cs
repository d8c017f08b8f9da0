/*
 * Looks up the orderBy radio list and a button kept only in a local, and makes that button's click
 * call LoginRateOrderAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common {
	public class LoginRateOrderForm : Form {
		internal RadioButtonList orderBy;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.orderBy = base.GetControl<RadioButtonList>("orderBy");
			Button __button1 = base.GetControl<Button>("__button1");
			LoginRateOrderAction vAction = (LoginRateOrderAction)this.Action;
			__button1.Click+=vAction.doConfirm;
		}
	}
}
