/*
 * Fetches a grid and two buttons and attaches the buttons to a VipBirthdayAction: buttonfilter
 * calls dook and btnSendMessage calls doSendMessage. The grid gets no handler in this method.
 */
namespace CarpaClient.Nvip
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class VipBirthdayForm : Form
	{
		internal XWGrid grid;
		internal Button buttonfilter;
		internal Button btnSendMessage;

		protected override void InitializeAction()
		{
			this.grid = this.GetControl<XWGrid>("grid");
			this.buttonfilter = this.GetControl<Button>("buttonfilter");
			this.btnSendMessage = this.GetControl<Button>("btnSendMessage");

            VipBirthdayAction action = (VipBirthdayAction)this.Action;
			this.buttonfilter.Click += action.dook;
			this.btnSendMessage.Click += action.doSendMessage;
		}
	}
}
