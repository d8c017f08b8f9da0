/*
 * Binds a form of hidden ids, selector and drop-down inputs, two total fields and a grid, and
 * routes most of their events to the action. The dtype selector has three handlers (Enter, value
 * change and selector init), a change of plan calls doChangeGrid, and editing alltotol or allplan
 * calls doAllChange. Inside the grid, cell edits start through doCellBeginEdit, and the selector
 * column and three number columns report per-row changes. Three unnamed buttons call
 * doBacthConfigSalePlan, doAllConfig and doSave.
 */
namespace CarpaClient.SalePlan
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class EtypeSalePlanEditForm : global::Galbenia.Windows.Controls.Form
	{
		
		/// <summary>
		/// The seven hidden fields from timeid through plandata have no editor and no handler here.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField timeid;
		
		internal global::Galbenia.Windows.Controls.HiddenField dplanid;
		
		internal global::Galbenia.Windows.Controls.HiddenField planid;
		
		internal global::Galbenia.Windows.Controls.HiddenField stypeid;
		
		internal global::Galbenia.Windows.Controls.HiddenField dtypeid;
		
		internal global::Galbenia.Windows.Controls.HiddenField timedetail;
		
		internal global::Galbenia.Windows.Controls.HiddenField plandata;
		
		/// <summary>
		/// dtype is the header input with the most handlers: the action sees its Enter key, its
		/// value changes and its selector setup as three separate calls.
		/// </summary>
		internal global::Galbenia.Windows.Controls.XWSelectorEdit dtype;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit plan;
		
		internal global::Galbenia.Windows.Controls.TextEdit planname;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit moneyunit;
		
		/// <summary>
		/// alltotol and allplan share doAllChange, so that handler can tell which total changed
		/// only through the sender it receives.
		/// </summary>
		internal global::Galbenia.Windows.Controls.NumberEdit alltotol;
		
		internal global::Galbenia.Windows.Controls.NumberEdit allplan;
		
		internal global::Galbenia.Windows.Controls.TextEdit comment;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.timeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("timeid");
			this.dplanid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("dplanid");
			this.planid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("planid");
			this.stypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("stypeid");
			this.dtypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("dtypeid");
			this.timedetail = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("timedetail");
			this.plandata = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("plandata");
			this.dtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
			this.plan = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("plan");
			this.planname = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("planname");
			this.moneyunit = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("moneyunit");
			this.alltotol = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("alltotol");
			this.allplan = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("allplan");
			this.comment = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("comment");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The selector column and the three number columns are looked up by layout names built
			// from the grid's name and kept in locals only for the subscriptions below.
			// salebalancep calls doPerChange, while saleprofitp and brokerp share doChangePercent,
			// which must tell them apart by sender or arguments.
			global::Galbenia.Windows.Controls.SelectorColumn stypefullname = this.GetControl<global::Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
			global::Galbenia.Windows.Controls.XWNumberColumn salebalancep = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			global::Galbenia.Windows.Controls.XWNumberColumn saleprofitp = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
			global::Galbenia.Windows.Controls.XWNumberColumn brokerp = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
			// The three buttons are fetched by layout name; __button1, __button2 and __button3 map
			// to doBacthConfigSalePlan, doAllConfig and doSave respectively.
			global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button __button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			// The cast makes this form usable only with EtypeSalePlanEditAction; any other action
			// throws InvalidCastException before the first handler is attached.
			EtypeSalePlanEditAction action = ((EtypeSalePlanEditAction)(this.Action));
			((global::Galbenia.Windows.Controls.TextEditBase)(this.dtype)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doGetDtype);
			((global::Galbenia.Windows.Controls.EditBase)(this.dtype)).Change += new System.EventHandler(action.doPlanBinds);
			((global::Galbenia.Windows.Controls.SelectorEdit)(this.dtype)).SelectorInit += new System.EventHandler<global::Galbenia.Windows.Controls.SelectorInitEventArgs>(action.doOldDtype);
			((global::Galbenia.Windows.Controls.EditBase)(this.plan)).Change += new System.EventHandler(action.doChangeGrid);
			((global::Galbenia.Windows.Controls.EditBase)(this.alltotol)).Change += new System.EventHandler(action.doAllChange);
			((global::Galbenia.Windows.Controls.EditBase)(this.allplan)).Change += new System.EventHandler(action.doAllChange);
			((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
			// The column's ButtonClick and EnterPress are its own events with selector-specific
			// argument types. The header dtype's EnterPress is instead taken from TextEditBase
			// with EnterPressEventArgs, and the two Enter keys go to different methods,
			// doEtypeEnterPress and doGetDtype.
			stypefullname.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doShowSelectorPage);
			stypefullname.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.doEtypeEnterPress);
			((global::Galbenia.Windows.Controls.Column)(stypefullname)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeEtype);
			((global::Galbenia.Windows.Controls.Column)(salebalancep)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPerChange);
			((global::Galbenia.Windows.Controls.Column)(saleprofitp)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangePercent);
			((global::Galbenia.Windows.Controls.Column)(brokerp)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangePercent);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doBacthConfigSalePlan);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.doAllConfig);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.doSave);
		}
		
		#endregion
	}
}
