namespace CarpaClient.WMS.BillSync
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class CreateErpBillResultForm : Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			CreateErpBillResultAction action = ((CreateErpBillResultAction)(this.Action));
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
		}
	}
}
