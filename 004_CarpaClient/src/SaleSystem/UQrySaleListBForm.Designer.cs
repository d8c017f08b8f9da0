namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Galbenia.Windows.Controls;
	public class UQrySaleListBForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			CarpaClient.SaleSystem.UQrySaleListBAction action = ((CarpaClient.SaleSystem.UQrySaleListBAction)(this.Action));
		}
	}
}
