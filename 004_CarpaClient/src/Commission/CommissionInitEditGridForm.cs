/*
 * Binds a commission initial-entry form: a header of hidden ids and number and text editors, an
 * editable grid and a serial panel, all routed to one CommissionInitEditGridAction. Each header
 * number edit and the state drop-down go to their own Change handler. Grid-wide events cover cell
 * rendering, row deletion, data change and selection. Ten grid columns, held only as locals, get
 * per-column Change, selector and focus handlers. btnConfirm's click ends at doConfirm. Every
 * handler shares the one action instance, so state it keeps is seen by every event.
 */
namespace CarpaClient.Commission {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class CommissionInitEditGridForm : Form {
		
		/// <summary>
		/// The ten hidden fields carry values without showing them; being internal, they can be
		/// read by other types in this assembly.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField typeid;
		
		internal Galbenia.Windows.Controls.HiddenField type;
		
		internal Galbenia.Windows.Controls.HiddenField ktypeid;
		
		internal Galbenia.Windows.Controls.HiddenField bTypeLx;
		
		internal Galbenia.Windows.Controls.HiddenField rate;
		
		internal Galbenia.Windows.Controls.HiddenField ptypeid;
		
		internal Galbenia.Windows.Controls.HiddenField stypeid;
		
		internal Galbenia.Windows.Controls.HiddenField oldstate;
		
		internal Galbenia.Windows.Controls.HiddenField hid_state;
		
		internal Galbenia.Windows.Controls.HiddenField usefullifeday;
		
		internal Galbenia.Windows.Controls.Label commissionLabel;
		
		internal Galbenia.Windows.Controls.TextEdit ptypename;
		
		/// <summary>
		/// btypeid is held in a TextEdit rather than a HiddenField like the other id fields.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit btypeid;
		
		internal Galbenia.Windows.Controls.TextEdit stype;
		
		internal Galbenia.Windows.Controls.NumberEdit qty;
		
		internal Galbenia.Windows.Controls.DropDownEdit drp_state;
		
		internal Galbenia.Windows.Controls.HPanel nunitPanel;
		
		internal Galbenia.Windows.Controls.NumberEdit nqty;
		
		internal Galbenia.Windows.Controls.NumberEdit price;
		
		internal Galbenia.Windows.Controls.NumberEdit total;
		
		internal Galbenia.Windows.Controls.TextEdit explain;
		
		internal Galbenia.Windows.Controls.NumberEdit costprice;
		
		internal Galbenia.Windows.Controls.NumberEdit costtotal;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
		
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		
		internal Galbenia.Windows.Controls.Button btnConfirm;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
			this.ktypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
			this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
			this.rate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rate");
			this.ptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
			this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
			this.oldstate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldstate");
			this.hid_state = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hid_state");
			this.usefullifeday = this.GetControl<Galbenia.Windows.Controls.HiddenField>("usefullifeday");
			this.commissionLabel = this.GetControl<Galbenia.Windows.Controls.Label>("commissionLabel");
			this.ptypename = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ptypename");
			this.btypeid = this.GetControl<Galbenia.Windows.Controls.TextEdit>("btypeid");
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("stype");
			this.qty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("qty");
			this.drp_state = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drp_state");
			this.nunitPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("nunitPanel");
			this.nqty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("nqty");
			this.price = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("price");
			this.total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("total");
			this.explain = this.GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
			this.costprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("costprice");
			this.costtotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("costtotal");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// Columns are fetched into locals by their layout keys because they are needed only to
			// attach column events. Each key must match the layout exactly, including its leading
			// characters.
			Galbenia.Windows.Controls.SelectorColumn _卍grid卍selectorColumn1;
			_卍grid卍selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
			Galbenia.Windows.Controls.TextColumn _卍grid卍textColumn1;
			_卍grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn _卍grid卍xWSelectorColumn1;
			_卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn _卍grid卍xWSelectorColumn2;
			_卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWSelectorColumn _卍grid卍xWSelectorColumn3;
			_卍grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
			Galbenia.Windows.Controls.DateColumn _卍grid卍dateColumn1;
			_卍grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn1");
			Galbenia.Windows.Controls.DateColumn _卍grid卍dateColumn2;
			_卍grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn2");
			Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn1;
			_卍grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn2;
			_卍grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn3;
			_卍grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
			this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
			// Every handler below is a method on this one action, so the cast must succeed first.
			// A non-null base.Action of another type throws InvalidCastException here, before any
			// handler is attached.
			CommissionInitEditGridAction action = ((CommissionInitEditGridAction)(base.Action));
			// Each header number editor has its own Change handler, and no binding between editors
			// is set up here. Any link between a price and its total must therefore be kept inside
			// those handlers.
			this.qty.Change += new System.EventHandler(action.doChangeQtyTotal);
			this.drp_state.Change += new System.EventHandler(action.doStateChange);
			this.price.Change += new System.EventHandler(action.doChangePrice);
			this.total.Change += new System.EventHandler(action.doChangeTotal);
			this.costprice.Change += new System.EventHandler(action.doChangeCostPrice);
			this.costtotal.Change += new System.EventHandler(action.doChangeCostTotal);
			this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
			// Grid-level Change is hooked here and column-level Change on each column below; these
			// are separate events with separate handlers.
			this.grid.RowDeleted += new System.EventHandler(action.doAfterRowDelete);
			this.grid.Change += new System.EventHandler(action.DoRowDataChanged);
			this.grid.SelectionChanged += new System.EventHandler(action.OnSelectionChanged);
			// The selector column takes four events: SelectorSelected, ButtonClick, EnterPress and
			// GetDisplayText, each with its own typed arguments and handler.
			_卍grid卍selectorColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doSelectorSelected);
			_卍grid卍selectorColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doButtonClick);
			_卍grid卍selectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.OnEnterPress);
			_卍grid卍selectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
			// doChangeData is shared by six columns: textColumn1, xWSelectorColumn1 and 3, both
			// date columns and xWNumberColumn3. Column-specific work there has to come from its
			// sender or ColumnChangeEventArgs.
			_卍grid卍textColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			_卍grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			// Only xWSelectorColumn2 goes to doChangeKty instead of doChangeData.
			_卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeKty);
			_卍grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			_卍grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			// Both date columns also send LostFocus to doProduceDateOrValidDateEnter, so leaving
			// either date cell runs the same handler.
			_卍grid卍dateColumn1.LostFocus += new System.EventHandler(action.doProduceDateOrValidDateEnter);
			_卍grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			_卍grid卍dateColumn2.LostFocus += new System.EventHandler(action.doProduceDateOrValidDateEnter);
			// Two number columns have their own handlers, doChangeQty and doChangeNQty, while the
			// third uses only doChangeData.
			_卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeQty);
			_卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeNQty);
			_卍grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeData);
			this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
