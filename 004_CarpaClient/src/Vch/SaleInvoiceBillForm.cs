/*
 * Binds this sale invoice form's named controls from its layout to typed fields, then routes their
 * events to one SaleInvoiceBillAction instance. InitializeAction looks up every control by its
 * string name and only then subscribes handlers, because each subscription needs the control
 * reference it just fetched. Header fields, menu items, the grid, its columns, a hotkey and the
 * report action all report to the same action object, so any state shared between edits lives
 * there rather than in this class. The class itself holds no logic beyond this lookup-then-wire
 * sequence.
 */
namespace CarpaClient.Vch
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Control fields are internal, so other code in the same assembly can reach them through this
    /// form. They stay null until InitializeAction has assigned them.
    /// </summary>
    public class SaleInvoiceBillForm : Form
    {
        /// <summary>
        /// These hidden fields only carry values that travel with the form. None of them gets an
        /// event handler in this file.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField hdTax;
        internal HiddenField isCSG;
        internal TextLabel Checke;
        internal XWSelectorEdit Etype;
        internal DropDownEdit FaPiaoType;
        internal NumberEdit Tax;
        internal XWMenuButton BillAssistant;
        /// <summary>
        /// The popup menu and the five menu items after it are looked up separately. Each item's
        /// Click is wired on its own further down.
        /// </summary>
        internal PopupMenu pmDropDown;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem DeleteIsQtyZero;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal TextEdit FaPiaoCode;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// The grid type comes from CarpaClient.Controls rather than the Galbenia namespace
        /// imported above, so it is written fully qualified.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button showBill;
        internal Button LoadBill;
        internal Button VaildataDraft;
        internal CloseButton btnClose;

        /// <summary>
        /// This attribute makes the debugger step over this method, so breakpoints are better
        /// placed in the action handlers it wires up.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match the control's name in the form layout exactly. Renaming a
            // field here does not rename the layout control, so both sides must change together.
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.DefaultQty = base.GetControl<HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<HiddenField>("GridType");
            this.PriceTrack = base.GetControl<HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.hdTax = base.GetControl<HiddenField>("hdTax");
            this.isCSG = base.GetControl<HiddenField>("isCSG");
            this.Checke = base.GetControl<TextLabel>("Checke");
            this.Etype = base.GetControl<XWSelectorEdit>("Etype");
            this.FaPiaoType = base.GetControl<DropDownEdit>("FaPiaoType");
            this.Tax = base.GetControl<NumberEdit>("Tax");
            this.BillAssistant = base.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
            this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = base.GetControl<MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.FaPiaoCode = base.GetControl<TextEdit>("FaPiaoCode");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<NumberEdit>("ExchangeRate");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<VPanel>("pnlList");
            this.customPanel = base.GetControl<VPanel>("customPanel");
            // The hotkey is kept in a local rather than a field because it is only needed for the
            // subscription to doCtrlG further down.
            Hotkey ctrlGHotkey = base.GetControl<Hotkey>("__hotkey1");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Grid columns are looked up by composite names that embed the grid's name. Like the
            // hotkey, they live in locals because they are used only to attach their Change or
            // DoubleClick handlers below.
            XWSelectorColumn stockColumn = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            TextColumn unitColumn = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            XWNumberColumn mQtyColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn curmSalePriceColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn nSaleTotalColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            XWNumberColumn qtyColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            XWNumberColumn nSalePriceColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            XWNumberColumn unitRateColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            XWNumberColumn nQtyColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            XWNumberColumn discountColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            XWNumberColumn curmDiscountPriceColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            XWNumberColumn nTotalColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn10");
            XWNumberColumn taxColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn11");
            XWNumberColumn curmTaxPriceColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn12");
            XWNumberColumn nTaxMoneyColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn13");
            XWNumberColumn nTaxTotalColumn = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn14");
            // The dynamic column is fetched only so that its BeforeNotifyConfig event can be
            // routed to the action.
            XWDynamicColumn dynamicColumn = base.GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            this.showBill = base.GetControl<Button>("showBill");
            this.LoadBill = base.GetControl<Button>("LoadBill");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // The cast throws InvalidCastException if the base Action is of another type. Every
            // handler below is an instance method on this single object, so they all read and
            // write the same action state.
            SaleInvoiceBillAction action = (SaleInvoiceBillAction) base.Action;
            base.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, which lets doFormClose stop the form from closing.
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // A change of FaPiaoType goes to doSetTax. Tax itself sends both Change and EnterPress
            // to doChangeBillTax, so that handler runs for either trigger.
            this.FaPiaoType.Change += new EventHandler(action.doSetTax);
            this.Tax.Change += new EventHandler(action.doChangeBillTax);
            this.Tax.EnterPress += new EventHandler<EnterPressEventArgs>(action.doChangeBillTax);
            // Each menu item has its own click handler, and none of them share a handler with
            // other controls.
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new EventHandler(action.DoDeleteIsQtyZero);
            // doDataChange is the shared handler for BillDate, BillCode, FaPiaoCode and
            // Grid.Change. Any change to it affects all four sources.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Subsite, Btype and Employee each get a dedicated change handler. Etype, Denominated
            // and Department are looked up but get none here.
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Btype.Change += new EventHandler(action.doBtypeChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.FaPiaoCode.Change += new EventHandler(action.doDataChange);
            // Currency and ExchangeRate have separate handlers, so a currency change and a direct
            // rate edit reach different methods.
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.ExchangeRate.Change += new EventHandler(action.RateChange);
            // Explain and Comment each split Change and EnterPress into two distinct handlers,
            // unlike Tax, which uses one method for both.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // The hotkey's Execute event, not a key code, is what triggers doCtrlG.
            ctrlGHotkey.Execute += new EventHandler(action.doCtrlG);
            this.Grid.Change += new EventHandler(action.doDataChange);
            // NewRecord and CellBeginEdit pass typed event args, which carry details of the new
            // row or the cell being edited.
            this.Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new EventHandler(action.doDisplayRowSerial);
            // doSelectionBeforeChangedNew is attached to the event raised before the selection
            // moves, not after.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChangedNew);
            // The deleting event carries CancelEventArgs, so RowDeleteing can veto the removal.
            // RowDeleted, wired next, fires only for deletions that went ahead.
            this.Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(action.RowDeleteing);
            this.Grid.RowDeleted += new EventHandler(action.doRowDeleted);
            // Each numeric grid column sends its changes to its own handler with
            // ColumnChangeEventArgs. Which column a handler serves depends on the layout name
            // fetched above, so those name strings and these lines must stay paired.
            stockColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doGridStockChangeNew);
            // The unit column reacts to a DoubleClick rather than a Change, through selectUnit.
            unitColumn.DoubleClick += new EventHandler(action.selectUnit);
            mQtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doMQtyChange);
            curmSalePriceColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            nSaleTotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSaleTotalChange);
            qtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            nSalePriceColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNSalePriceChange);
            unitRateColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doUnitRateChange);
            nQtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            discountColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doDiscountChange);
            curmDiscountPriceColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmDiscountPriceChange);
            nTotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTotalChange);
            taxColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doTaxChange);
            curmTaxPriceColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCurmTaxPriceChange);
            nTaxMoneyColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxMoneyChange);
            nTaxTotalColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doNTaxTotalChange);
            // This uses NotifyConfigEventHandler, not the generic EventHandler form used elsewhere
            // in this method.
            dynamicColumn.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            // The report action asks doGetReportMasterData for its master data through this event.
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // The last three buttons close out the wiring, each with its own click handler.
            this.showBill.Click += new EventHandler(action.doShowBill);
            this.LoadBill.Click += new EventHandler(action.doLoadBill);
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
        }
    }
}
