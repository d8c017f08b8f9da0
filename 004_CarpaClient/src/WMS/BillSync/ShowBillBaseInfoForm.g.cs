namespace CarpaClient.WMS.BillSync
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class ShowBillBaseInfoForm : Form
	{
		internal CarpaClient.Controls.RFGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
			ShowBillBaseInfoAction action = ((ShowBillBaseInfoAction)(this.Action));
		}
	}
}
