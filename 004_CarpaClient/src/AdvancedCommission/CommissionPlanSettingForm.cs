/*
 * Binds a form with a VPanel, two PageControls holding FXGrids and six buttons to
 * CommissionPlanSettingAction. InitializeAction first looks up every named control into a field,
 * then casts Action and attaches handlers. Grid reports selection changes, data changes and row
 * deletion. RatioGrid reports the start of a cell edit and data changes. btnAdd, btnSave, btnDel,
 * btnCheck and btnUnCheck each get a click handler of their own. The handler lines read the fields
 * set just above them, so the lookups must come first.
 */
namespace CarpaClient.AdvancedCommission
{
	public class CommissionPlanSettingForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField BillType;

		internal Galbenia.Windows.Controls.HiddenField BillNumberId;

		internal Galbenia.Windows.Controls.HiddenField Checker;

		internal Galbenia.Windows.Controls.HiddenField CheckeTime;

		internal Galbenia.Windows.Controls.HiddenField CheckerTime;

		internal Galbenia.Windows.Controls.HiddenField BillState;

		internal Galbenia.Windows.Controls.HiddenField UseState;

		internal Galbenia.Windows.Controls.HiddenField IsStop;

		internal Galbenia.Windows.Controls.VPanel panelHead;

		internal Galbenia.Windows.Controls.DateEdit BillDate;

		internal Galbenia.Windows.Controls.TextEdit BillCode;

		internal Galbenia.Windows.Controls.TextEdit FullName;

		internal Galbenia.Windows.Controls.DateEdit PlanStart;

		internal Galbenia.Windows.Controls.DateEdit PlanEnd;

		internal Galbenia.Windows.Controls.DropDownEdit CommissionStandard;

		internal Galbenia.Windows.Controls.XWSelectorEdit saleplanid;

		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;

		internal Galbenia.Windows.Controls.CheckBox SalesTC;

		internal Galbenia.Windows.Controls.CheckBox BelowCost;

		internal Galbenia.Windows.Controls.PageControl operatorGrids;

		internal Galbenia.Windows.Controls.TabPage CommisionOperator;

		internal CarpaClient.Controls.FXGrid Grid;

		internal Galbenia.Windows.Controls.PageControl ratioGrids;

		internal Galbenia.Windows.Controls.TabPage CompleteRatio;

		internal CarpaClient.Controls.FXGrid RatioGrid;

		internal Galbenia.Windows.Controls.Button btnAdd;

		internal Galbenia.Windows.Controls.Button btnSave;

		internal Galbenia.Windows.Controls.Button btnDel;

		internal Galbenia.Windows.Controls.Button btnCheck;

		internal Galbenia.Windows.Controls.Button btnUnCheck;

		internal Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode lets the debugger step over this method; calling it again would add
		/// every handler a second time.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// The eight hidden fields get no handlers here and are only looked up into fields;
			// CheckeTime and CheckerTime are two distinct keys bound to two distinct fields.
			this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.Checker = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Checker");
			this.CheckeTime = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckeTime");
			this.CheckerTime = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckerTime");
			this.BillState = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillState");
			this.UseState = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UseState");
			this.IsStop = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsStop");
			this.panelHead = base.GetControl<Galbenia.Windows.Controls.VPanel>("panelHead");
			// The date, text, drop-down, selector and check-box controls are fetched without
			// handlers here.
			this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.FullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
			this.PlanStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("PlanStart");
			this.PlanEnd = base.GetControl<Galbenia.Windows.Controls.DateEdit>("PlanEnd");
			this.CommissionStandard = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("CommissionStandard");
			this.saleplanid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("saleplanid");
			this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.SalesTC = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SalesTC");
			this.BelowCost = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BelowCost");
			// The two PageControls and two TabPages are fetched into fields but get no handlers.
			this.operatorGrids = base.GetControl<Galbenia.Windows.Controls.PageControl>("operatorGrids");
			this.CommisionOperator = base.GetControl<Galbenia.Windows.Controls.TabPage>("CommisionOperator");
			this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			this.ratioGrids = base.GetControl<Galbenia.Windows.Controls.PageControl>("ratioGrids");
			this.CompleteRatio = base.GetControl<Galbenia.Windows.Controls.TabPage>("CompleteRatio");
			this.RatioGrid = base.GetControl<CarpaClient.Controls.FXGrid>("RatioGrid");
			this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
			this.btnDel = base.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			this.btnCheck = base.GetControl<Galbenia.Windows.Controls.Button>("btnCheck");
			this.btnUnCheck = base.GetControl<Galbenia.Windows.Controls.Button>("btnUnCheck");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			// A null or differently typed Action makes the wiring below fail: the cast throws
			// InvalidCastException, and a null target throws NullReferenceException at the first
			// +=.
			CommissionPlanSettingAction action = ((CommissionPlanSettingAction)(this.Action));
			// Grid raises three different events here, each going to its own handler.
			this.Grid.SelectionChanged += new System.EventHandler(action.doRowSelectChanged);
			this.Grid.Change += new System.EventHandler(action.doGridDataChanged);
			// SelectedRowDeleting passes CancelEventArgs, whose Cancel flag doSalerGridRowDeleting
			// can set to true to ask the grid to keep the row.
			this.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doSalerGridRowDeleting);
			// RatioGrid sends the start of a cell edit to doCellEdit with
			// DataGridCellBeginEditEventArgs, and its data changes go to doDetailsGridChange, a
			// different handler from the one Grid uses.
			this.RatioGrid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellEdit);
			this.RatioGrid.Change += new System.EventHandler(action.doDetailsGridChange);
			// Each of the five buttons has its own handler; btnClose, a CloseButton, gets none
			// here.
			this.btnAdd.Click += new System.EventHandler(action.doAdd);
			this.btnSave.Click += new System.EventHandler(action.doSave);
			this.btnDel.Click += new System.EventHandler(action.doDel);
			this.btnCheck.Click += new System.EventHandler(action.doCheck);
			this.btnUnCheck.Click += new System.EventHandler(action.doUnCheck);
		}
	}
}
