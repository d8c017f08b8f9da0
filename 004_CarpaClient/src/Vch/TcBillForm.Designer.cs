using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Controls;
using CarpaClient;
namespace CarpaClient.Vch {
    public class TcBillForm : Form {
		internal HiddenField BillType;

		internal HiddenField BillNumberId;

		internal HiddenField CheckIndex;

		internal HiddenField hdnGridReadOnly;

		internal HiddenField UserConfig;

		internal TextLabel Checke;

		internal XWSelectorEdit EditChecker;

		internal PopupMenu pmDropDown;

		internal MenuItem btnPrintRecord;

		internal MenuItem btnAddPrintCount;

		internal DateEdit BillDate;

		internal TextEdit BillCode;

		internal DateEdit StartDate;

		internal DateEdit EndDate;

		internal DropDownEdit Currency;

		internal TextEdit ExchangeRate;

		internal XWSelectorEdit Comment;

		internal FXGrid Grid;

		internal XWPrintButton btnPrint;

		internal Button VaildataDraft;

		internal CloseButton btnClose;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.BillType = this.GetControl<HiddenField>("BillType");
			this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.UserConfig = this.GetControl<HiddenField>("UserConfig");
			this.Checke = this.GetControl<TextLabel>("Checke");
			this.EditChecker = this.GetControl<XWSelectorEdit>("EditChecker");
			this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
			this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<MenuItem>("btnAddPrintCount");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.StartDate = this.GetControl<DateEdit>("StartDate");
			this.EndDate = this.GetControl<DateEdit>("EndDate");
			this.Currency = this.GetControl<DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<TextEdit>("ExchangeRate");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			this.Grid = this.GetControl<FXGrid>("Grid");
			SelectorColumn __卍Grid卍selectorColumn1 = this.GetControl<SelectorColumn>("__卍Grid卍selectorColumn1");
			SelectorColumn __卍Grid卍selectorColumn2 = this.GetControl<SelectorColumn>("__卍Grid卍selectorColumn2");
			SelectorColumn __卍Grid卍selectorColumn3 = this.GetControl<SelectorColumn>("__卍Grid卍selectorColumn3");
			SelectorColumn __卍Grid卍selectorColumn4 = this.GetControl<SelectorColumn>("__卍Grid卍selectorColumn4");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
			this.btnClose = this.GetControl<CloseButton>("btnClose");
			TcBillAction __action = ((TcBillAction)(this.Action));
			this.Change += new System.EventHandler(__action.doFormChange);
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doFormClose);
			this.btnPrintRecord.Click += new System.EventHandler(__action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(__action.doAddPrintCount);
			this.BillDate.Change += new System.EventHandler(__action.doDataChange);
			this.BillCode.Change += new System.EventHandler(__action.doDataChange);
			this.StartDate.Change += new System.EventHandler(__action.doDataChange);
			this.EndDate.Change += new System.EventHandler(__action.doDataChange);
			this.Comment.Change += new System.EventHandler(__action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doComEnterPress);
			__hotkey1.Execute += new System.EventHandler(__action.doCtrlG);
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(__action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.doGridCellBeginEdit);
			this.Grid.RowDoubleClick += new System.EventHandler(__action.doDisplayRowSerial);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(__action.doSelectionBeforeChanged);
			this.Grid.Change += new System.EventHandler(__action.doDataChange);
			__卍Grid卍selectorColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(__action.doPtypeSelectorInit);
			__卍Grid卍selectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(__action.doUserCodeFullNameEnterPress);
			__卍Grid卍selectorColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doPtypeSelectorSelected);
			__卍Grid卍selectorColumn2.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(__action.doPtypeSelectorInit);
			__卍Grid卍selectorColumn2.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(__action.doUserCodeFullNameEnterPress);
			__卍Grid卍selectorColumn2.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doPtypeSelectorSelected);
			__卍Grid卍selectorColumn3.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(__action.doGetEtypeInit);
			__卍Grid卍selectorColumn3.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(__action.doSelectEtypeEnterPress);
			__卍Grid卍selectorColumn3.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doEtypeSelected);
			__卍Grid卍selectorColumn4.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(__action.doGetSubNameInit);
			__卍Grid卍selectorColumn4.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(__action.doSelectSubNameEnterPress);
			__卍Grid卍selectorColumn4.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doSubNameSelected);
			this.VaildataDraft.Click += new System.EventHandler(__action.doVaildata);
		}
    }
}
