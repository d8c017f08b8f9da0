/*
 * Fetches a grid, its multi-select column and a button by name. It then sends column changes to
 * SelectChange and button clicks to doUpload on an EshopConfigStockOperator1Action.
 */
namespace CarpaClient.ShopExchange
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class EshopConfigStockOperator1Form : Form
	{
		internal XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.grid = this.GetControl<XWGrid>("grid");
			// The column is kept local; it is fetched only so SelectChange can be attached.
			MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Button __button1 = this.GetControl<Button>("__button1");
			EshopConfigStockOperator1Action action = ((EshopConfigStockOperator1Action)(this.Action));
			__卍grid卍multiSelectColumn1.Change += action.SelectChange;
			__button1.Click += action.doUpload;
		}
	}
}
