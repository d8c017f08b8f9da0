/*
 * Drives a multi-select search over a layered grid. A filter text box and an unnamed button both
 * run doFilter. Grid binding, Enter on a row, layer changes and ticks in the multi-select column
 * go to the SearchMultiItemBtypeAction. A second unnamed button confirms through doYes. Hidden
 * typeid and fullname fields and previous and next layer buttons are also fetched by name.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class SearchMultiItemBtypeForm : Form {
		
		internal Galbenia.Windows.Controls.HiddenField typeid;
		
		internal Galbenia.Windows.Controls.HiddenField fullname;
		
		internal Galbenia.Windows.Controls.TextEdit Filter;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			this.Filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Filter");
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1;
			_卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button __button2;
			__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			SearchMultiItemBtypeAction action = ((SearchMultiItemBtypeAction)(base.Action));
			// Enter in Filter and a click on __button1 share doFilter, so both paths filter in the
			// same way.
			this.Filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			__button1.Click += new System.EventHandler(action.doFilter);
			// doBindHistoryData is hooked on BeforeDataBind. RowEnterPress passes CancelEventArgs,
			// so doEnterPress can set Cancel for the grid to read. LayerChanging hands
			// DoLayerChanging an XWGridLayerChangingEventArgs.
			this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
			this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
			// The multi-select column is reached only through its layout key, and its Change event
			// lets doCheckBox follow each tick.
			_卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
			__button2.Click += new System.EventHandler(action.doYes);
		}
	}
}
