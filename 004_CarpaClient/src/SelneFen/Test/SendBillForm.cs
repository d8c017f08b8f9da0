/*
 * Connects a grid and one unnamed button to SendBillAction: pressing Enter on a grid row calls
 * doRowEnterPress and the button calls doSendBill. The message memo is only stored in a field.
 */
using CarpaClient.Test;
using System;
namespace SelneFen.Test
{
	public class SendBillForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	    internal  Galbenia.Windows.Controls.MemoEdit message;
	protected override void InitializeAction()
	{
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		this.message = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("message");
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		
		SendBillAction action = (SendBillAction)this.Action;
		grid.RowEnterPress += action.doRowEnterPress;
		__button1.Click += action.doSendBill;
	}
	}
}
