/*
 * Wires a card and amount entry form to StoreMoneyCard_InputMoneyAction. Card-number changes,
 * loading, card checking and confirmation each reach a handler. lbYS and Total are kept as fields
 * without handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch.Retail
{
	public class StoreMoneyCard_InputMoneyForm : Form
	{
		internal Label lbYS;
		internal TextEdit VipCardNo;
		internal Button btnLoad;
		internal PasswordEdit VipCardPassword;
		internal Button btnCheckCard;
		internal NumberEdit Total;
		internal Button btnOk;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lbYS = base.GetControl<Label>("lbYS");
			this.VipCardNo = base.GetControl<TextEdit>("VipCardNo");
			this.btnLoad = base.GetControl<Button>("btnLoad");
			this.VipCardPassword = base.GetControl<PasswordEdit>("VipCardPassword");
			this.btnCheckCard = base.GetControl<Button>("btnCheckCard");
			this.Total = base.GetControl<NumberEdit>("Total");
			this.btnOk = base.GetControl<Button>("btnOk");
			StoreMoneyCard_InputMoneyAction action = (StoreMoneyCard_InputMoneyAction)base.Action;
			this.VipCardNo.Change += new System.EventHandler(action.OnCardNoChanged);
			this.btnLoad.Click += new System.EventHandler(action.btnLoadClick);
			// OnCheckCard is reached in two ways: Enter in the password editor, and a click on
			// btnCheckCard. It is subscribed once as EventHandler<EnterPressEventArgs> and once as
			// a plain EventHandler.
			this.VipCardPassword.EnterPress += new EventHandler<EnterPressEventArgs>(action.OnCheckCard);
			this.btnCheckCard.Click += new EventHandler(action.OnCheckCard);
			this.btnOk.Click += new System.EventHandler(action.OnOkClick);
		}
	}
}
