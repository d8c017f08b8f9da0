namespace CarpaClient.SaleSystem
{
	using System;
	using CarpaClient.SaleSystem;
	using Carpa.Client.Infrastructure;
	using Galbenia.Windows.Controls;
	using Carpa.XS.Rewrite.Js;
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
