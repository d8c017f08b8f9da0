/*
 * Wires an invoice bill form by fetching every named control, including hidden fields, two grids
 * and their number columns, a hotkey and a report action, then subscribing WxSaleInvoiceBillAction
 * handlers to their events. Hidden fields and editors are held as internal fields, while columns,
 * the hotkey and the report action live only as locals because they are needed just to attach
 * handlers. Several events share one handler, such as doDataChange for header edits and the main
 * grid, and doNoCostDisplayText for most money columns. All lookups run before any subscription,
 * since attaching to a null control would throw.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class WxSaleInvoiceBillForm : Form
    {
	    /// <summary>
	    /// None of these hidden fields is given a handler below; as internal fields they are
	    /// reachable from other code in the assembly.
	    /// </summary>
	    internal HiddenField	BillType;
	    internal HiddenField	DefaultQty;
	    internal HiddenField	BillNumberId;
	    internal HiddenField	CheckIndex;
	    internal HiddenField	hdnGridReadOnly;
	    internal HiddenField	hdnMngSerial;
	    internal HiddenField	GridType;
	    internal HiddenField	PriceTrack;
	    internal HiddenField	DoubleUnit;
	    internal HiddenField	Costing;
	    internal HiddenField	IfMultiCode;
	    internal HiddenField	PrintOrder;
	    internal HiddenField	PrintDraft;
	    internal HiddenField	UserConfig;
	    internal HiddenField	hdTax;
	    internal TextLabel	    Checke;
	    internal XWSelectorEdit	Etype;
	    internal DropDownEdit	FaPiaoType;
	    internal NumberEdit	    Tax;
	    /// <summary>
	    /// BillAssistant and pmDropDown get no handlers here; only the three menu items below
	    /// subscribe to Click.
	    /// </summary>
	    internal XWMenuButton	BillAssistant;
	    internal PopupMenu	    pmDropDown;
	    internal MenuItem	    btnPrintRecord;
	    internal MenuItem	    btnSendMessage;
        internal MenuItem       DeleteIsQtyZero;
	    internal DateEdit	    BillDate;
	    internal TextEdit	    BillCode;
	    internal XWSelectorEdit	Subsite;
	    internal XWSelectorEdit	Btype;
	    internal XWSelectorEdit	Employee;
	    internal XWSelectorEdit	Department;
	    internal TextEdit   	FaPiaoCode;
	    internal XWSelectorEdit	Explain;
	    internal XWSelectorEdit	Comment;
	    /// <summary>
	    /// The two grids share their begin-edit, selection-before-changed and summary-changed
	    /// handlers, but only Grid sends Change and NewRecord to the action.
	    /// </summary>
	    internal FXGrid	    Grid;
	    internal FXGrid	    GridRI;
	    internal NumberEdit	    Othermoney;
	    internal NumberEdit  	TotalMoney;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// The global:: qualifier resolves Button from the root namespace, so a same-named type
        /// reachable through CarpaClient.Controls or this namespace cannot be picked instead.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button LoadBill;
        internal global::Galbenia.Windows.Controls.Button VaildataDraft;
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;
     
        protected override void InitializeAction()
        {
			BillType = GetControl<HiddenField>("BillType");
			DefaultQty = GetControl<HiddenField>("DefaultQty");
			BillNumberId = GetControl<HiddenField>("BillNumberId");
			CheckIndex = GetControl<HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
			hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
			GridType = GetControl<HiddenField>("GridType");
			PriceTrack = GetControl<HiddenField>("PriceTrack");
			DoubleUnit = GetControl<HiddenField>("DoubleUnit");
			Costing = GetControl<HiddenField>("Costing");
			IfMultiCode = GetControl<HiddenField>("IfMultiCode");
			PrintOrder = GetControl<HiddenField>("PrintOrder");
			PrintDraft = GetControl<HiddenField>("PrintDraft");
			UserConfig = GetControl<HiddenField>("UserConfig");
			hdTax = GetControl<HiddenField>("hdTax");
			Checke = GetControl<TextLabel>("Checke");
			Etype = GetControl<XWSelectorEdit>("Etype");
			FaPiaoType = GetControl<DropDownEdit>("FaPiaoType");
			Tax = GetControl<NumberEdit>("Tax");
			BillAssistant = GetControl<XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<PopupMenu>("pmDropDown");
			btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
			btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            DeleteIsQtyZero = GetControl<MenuItem>("DeleteIsQtyZero");
			BillDate = GetControl<DateEdit>("BillDate");
			BillCode = GetControl<TextEdit>("BillCode");
			Subsite = GetControl<XWSelectorEdit>("Subsite");
			Btype = GetControl<XWSelectorEdit>("Btype");
			Employee = GetControl<XWSelectorEdit>("Employee");
			Department = GetControl<XWSelectorEdit>("Department");
			FaPiaoCode = GetControl<TextEdit>("FaPiaoCode");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
            // The hotkey is kept only as a local, because it is needed just to attach doCtrlG at
            // the end of this method.
            Hotkey __hotkey1 = GetControl<Hotkey>("__hotkey1");
			Grid = GetControl<FXGrid>("Grid");
            // Grid's six number columns are fetched by ordinal name, and each one's role comes
            // only from the handlers attached below; for example, column 1 gets doQtyChange and
            // column 2 gets doPriceChange, so swapping these names swaps behaviour.
            XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn __卍Grid卍xWNumberColumn6 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
			// GridRI has four number columns, which are wired to the service handlers below.
			GridRI = GetControl<FXGrid>("GridRI");
            XWNumberColumn __卍GridRI卍xWNumberColumn1 = GetControl<XWNumberColumn>("__卍GridRI卍xWNumberColumn1");
            XWNumberColumn __卍GridRI卍xWNumberColumn2 = GetControl<XWNumberColumn>("__卍GridRI卍xWNumberColumn2");
            XWNumberColumn __卍GridRI卍xWNumberColumn3 = GetControl<XWNumberColumn>("__卍GridRI卍xWNumberColumn3");
            XWNumberColumn __卍GridRI卍xWNumberColumn4 = GetControl<XWNumberColumn>("__卍GridRI卍xWNumberColumn4");
			Othermoney = GetControl<NumberEdit>("Othermoney");
			TotalMoney = GetControl<NumberEdit>("TotalMoney");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
            // The report action is a local used only to hook GetMasterData.
            ReportAction __reportAction1 = GetControl<ReportAction>("__reportAction1");
            LoadBill = GetControl<global::Galbenia.Windows.Controls.Button>("LoadBill");
            VaildataDraft = GetControl<global::Galbenia.Windows.Controls.Button>("VaildataDraft");
            btnClose = GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");


            // The cast throws InvalidCastException if the form was given a different action type,
            // before any handler is attached.
            WxSaleInvoiceBillAction action = (WxSaleInvoiceBillAction)Action;
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to ask that the form
            // stay open.
            this.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            // FaPiaoType and Tax have separate handlers: doSetTax runs when the type is chosen and
            // doChangeBillTax when Tax itself changes.
            FaPiaoType.Change += new EventHandler(action.doSetTax);
            Tax.Change += new EventHandler(action.doChangeBillTax);
            btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            btnSendMessage.Click += new EventHandler(action.doSendMessage);
            DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // One handler serves BillDate, BillCode, FaPiaoCode and Grid; only the sender argument
            // tells these sources apart.
            BillDate.Change += new EventHandler(action.doDataChange);
            BillCode.Change += new EventHandler(action.doDataChange);
            // Subsite, Btype and Employee each have their own change handler rather than
            // doDataChange, and Department gets none here.
            Subsite.Change += new EventHandler(action.doStypeChange);
            Btype.Change += new EventHandler(action.doBtypeChange);
            Employee.Change += new EventHandler(action.doEtypeChange);
            FaPiaoCode.Change += new EventHandler(action.doDataChange);
            // Explain and Comment each pair a Change handler with an EnterPress handler that
            // receives EnterPressEventArgs.
            Explain.Change += new EventHandler(action.doExpDataChange);
            Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            Comment.Change += new EventHandler(action.doComDataChange);
            Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            __hotkey1.Execute += new EventHandler(action.doCtrlG);
            Grid.Change += new EventHandler(action.doDataChange);
            // NewRecord delivers DataGridNewRecordEventArgs to doNewRecord; GridRI has no
            // counterpart subscription.
            Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            Grid.SummaryChanged += new EventHandler(action.doSummaryChanged);
            // Edits in column 1 trigger doQtyChange, and columns 2 to 5 each pair their own Change
            // handler with the shared doNoCostDisplayText display-text handler.
            __卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPriceChange);
            __卍Grid卍xWNumberColumn2.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doTotalChange);
            __卍Grid卍xWNumberColumn3.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxPriceChange);
            __卍Grid卍xWNumberColumn4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxTotalChange);
            __卍Grid卍xWNumberColumn5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Column 6 has no Change handler and takes only the display-text handler.
            __卍Grid卍xWNumberColumn6.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Because GridRI reuses Grid's begin-edit, selection and summary handlers, those
            // handlers receive either grid as sender.
            GridRI.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            GridRI.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            GridRI.SummaryChanged += new EventHandler(action.doSummaryChanged);
            // Service columns 1 to 3 each get a distinct change handler, columns 3 and 4 share
            // doNoCostDisplayText, and column 4 has no Change handler.
            __卍GridRI卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doServiceTotalChange);
            __卍GridRI卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doServiceTaxChange);
            __卍GridRI卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doServiceTaxTotalChange);
            __卍GridRI卍xWNumberColumn3.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍GridRI卍xWNumberColumn4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            // Othermoney has its own handler, while TotalMoney gets none here.
            Othermoney.Change += new EventHandler(action.doOtherMoneyChange);
            // GetMasterData hands doGetReportMasterData a ReportGetMasterDataEventArgs.
            __reportAction1.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // LoadBill and VaildataDraft click into doLoadBill and doVaildata, while btnClose and
            // btnPrint get no handlers here.
            LoadBill.Click += new EventHandler(action.doLoadBill);
            VaildataDraft.Click += new EventHandler(action.doVaildata);

 
        }
    }
}
