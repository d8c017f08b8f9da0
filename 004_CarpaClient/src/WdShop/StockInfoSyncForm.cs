/*
 * Binds a form to StockInfoSyncAction by looking up a label, a grid with a multi-select column and
 * six buttons. The grid's RowRendering goes to showblue and the select column's Change goes to
 * SelectChange, so row appearance and selection changes each have a handler. Each of the six
 * buttons is wired to its own handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;


namespace CarpaClient.WdShop
{
	public class StockInfoSyncForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// typePath is a label held in a field, with no event attached.
		/// </summary>
		internal Galbenia.Windows.Controls.Label typePath;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnSync;
		internal Galbenia.Windows.Controls.Button btnDelete;
		internal Galbenia.Windows.Controls.Button btnHStockSync;
		internal Galbenia.Windows.Controls.Button btnDStockSync;
		internal Galbenia.Windows.Controls.Button btnDisplayAllStock;
		internal Galbenia.Windows.Controls.Button btnSerialSync;

		protected override void InitializeAction()
		{
			typePath = GetControl<Galbenia.Windows.Controls.Label>("typePath");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The select column is fetched by its control name and kept only as a local. After
			// this method it is reachable only through its Change subscription.
			Galbenia.Windows.Controls.MultiSelectColumn selectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			btnSync = GetControl<Galbenia.Windows.Controls.Button>("btnSync");
			btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			btnHStockSync = GetControl<Galbenia.Windows.Controls.Button>("btnHStockSync");
			btnDStockSync = GetControl<Galbenia.Windows.Controls.Button>("btnDStockSync");
			btnDisplayAllStock = GetControl<Galbenia.Windows.Controls.Button>("btnDisplayAllStock");
			btnSerialSync = GetControl<Galbenia.Windows.Controls.Button>("btnSerialSync");
			// If the selectColumn lookup above returned null, the Change subscription below would
			// throw NullReferenceException before any button is wired.
			StockInfoSyncAction action = (StockInfoSyncAction)Action;
			grid.RowRendering += action.showblue;
			selectColumn.Change += action.SelectChange;
			btnSync.Click += action.doSync;
			btnDelete.Click += action.doDelete;
			btnHStockSync.Click += action.HStockSync;
			btnDStockSync.Click += action.DStockSync;
			btnDisplayAllStock.Click += action.DisplayAllStock;
			btnSerialSync.Click += action.SerialSync;
		}
	}
}
