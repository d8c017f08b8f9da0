/*
 * Binds a grid with a multi-select column to the form's StockAlermStockSelectorAction. Six
 * handlers are attached. The grid's NonNextLayerDoubleClick, BeforeDataBind and RowEnterPress
 * events each get one. So do the column's Change event and two local buttons, which run doConfirm
 * and doSelAll. The column and those two buttons exist only as locals inside InitializeAction.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.ComponentModel;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Stock
{
	public class StockAlermStockSelectorForm : Form
	{
		internal Galbenia.Windows.Controls.HiddenField sysInputCount;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.sysInputCount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The multi-select column is fetched like any control, by its exact name as written.
			// Its Change handler receives ColumnChangeEventArgs.
			MultiSelectColumn __卍grid卍multiSelectColumn1 = 
				this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			StockAlermStockSelectorAction action = (StockAlermStockSelectorAction)this.Action;

			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			this.grid.BeforeDataBind += new System.EventHandler(action.doBeforeDataBind);
			// RowEnterPress passes CancelEventArgs, so doRowEnterPress can set its Cancel flag.
			// How the grid responds to that flag is decided by the grid.
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
			__卍grid卍multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
			button1.Click += new System.EventHandler(action.doConfirm);
			// doConfirm and doSelAll are bound to buttons held only in locals, so these lines are
			// the only place those buttons are wired.
			button2.Click += new System.EventHandler(action.doSelAll);
		}
	}
}
