/*
 * Connects the controls of a form to methods of its Ac_VoucherCommonlyBillAction. InitializeAction
 * first looks up every named control. It stores most of them in fields and keeps three grid
 * columns only in locals. It then casts Action and attaches handlers to the form's load event, the
 * grid's editing, summary and data-bind events, the selector column, two number columns and the
 * save button. The handler wiring reads the fields just assigned, so the lookups must stay before
 * it.
 */
namespace CarpaClient.AC
{
	public class Ac_VoucherCommonlyBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;

		internal Galbenia.Windows.Controls.HiddenField LendTotal;

		internal Galbenia.Windows.Controls.HiddenField LoanTotal;

		internal Galbenia.Windows.Controls.HiddenField fyear;

		internal Galbenia.Windows.Controls.HiddenField fperiod;

		internal Galbenia.Windows.Controls.Label HeadTitle;

		internal Galbenia.Windows.Controls.TextLabel Currperiod;

		internal Galbenia.Windows.Controls.TextEdit BillCode;

		internal Galbenia.Windows.Controls.TextEdit BillName;

		internal Galbenia.Windows.Controls.DropDownEdit VGId;

		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;

		internal Galbenia.Windows.Controls.NumberEdit AttachfileCount;

		internal Galbenia.Windows.Controls.XWSelectorEdit FComment;

		internal CarpaClient.Controls.FXGrid Grid;

		internal Galbenia.Windows.Controls.Button btnSave;

		internal Galbenia.Windows.Controls.CancelButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default. Each call adds
		/// the handlers again with +=, so calling it twice would run every handler twice per event.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.LendTotal = base.GetControl<Galbenia.Windows.Controls.HiddenField>("LendTotal");
			this.LoanTotal = base.GetControl<Galbenia.Windows.Controls.HiddenField>("LoanTotal");
			this.fyear = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fyear");
			this.fperiod = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fperiod");
			this.HeadTitle = base.GetControl<Galbenia.Windows.Controls.Label>("HeadTitle");
			this.Currperiod = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Currperiod");
			this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.BillName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillName");
			this.VGId = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("VGId");
			this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.AttachfileCount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("AttachfileCount");
			this.FComment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("FComment");
			this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// The three columns stay in locals, so once this method returns nothing on the form
			// refers to them directly.
			Galbenia.Windows.Controls.SelectorColumn selectorColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn1");
			Galbenia.Windows.Controls.XWNumberColumn numberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn numberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CancelButton>("btnClose");
			// A different Action type makes this cast throw InvalidCastException, and a null
			// Action makes the first handler attachment below throw NullReferenceException.
			Ac_VoucherCommonlyBillAction action = ((Ac_VoucherCommonlyBillAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doLoaded);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
			this.Grid.SummaryChanged += new System.EventHandler(action.DoGridSummaryChanged);
			this.Grid.AfterDataBind += new System.EventHandler(action.doGridAfterDataBind);
			// The selector column reports its button click, a chosen selection and a value change
			// through three separate handlers.
			selectorColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.DoAuxiliaryClick);
			selectorColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.DoAuxiliarySelected);
			selectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoSelectedChange);
			// Both number columns share DoKeyPress, so that handler receives key presses from
			// either column.
			numberColumn1.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.ColumnKeyPressEventArgs>(action.DoKeyPress);
			numberColumn2.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.ColumnKeyPressEventArgs>(action.DoKeyPress);
			// btnClose is fetched but given no handler here; btnSave's Click is the only button
			// event wired.
			this.btnSave.Click += new System.EventHandler(action.doVoucherCommonlyBillSave);
		}
	}
}
