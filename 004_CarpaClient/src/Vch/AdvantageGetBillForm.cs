/*
 * A form class that connects its layout to an action object. InitializeAction first looks up each
 * named control from the form's layout and stores it in an internal field, or in a local variable
 * for grid columns. It then casts the form's Action to AdvantageGetBillAction and subscribes that
 * object's methods to form, menu, editor, grid, column, button and report events, so all behaviour
 * after setup runs in the action class. The lookups must run before the subscriptions, because
 * each subscription reads the field or local that the lookup filled.
 */
using System;
using System.Windows.Controls;
using Carpa;
using CarpaServer.Proxy;
using CarpaClient.Controls;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using System.Security;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The form holds no logic of its own beyond setup: its fields expose controls, and every event
    /// it subscribes here is routed to the action object.
    /// </summary>
    public class AdvantageGetBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Runs the lookup pass and then the subscription pass. Any field read in the second pass
        /// must have been assigned in the first, or the event access on a null reference throws
        /// NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
                        // Each lookup passes a layout name and the expected control type to
                        // GetControl. In every case here the field name equals the string, so
                        // renaming either side means changing the other to match.
                        this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            
                        // The hidden fields fetched from here through issale get no event handlers
                        // in this method; they are only made reachable through their fields.
                        this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            
                        this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            
                        this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            
                        this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            
                        this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            
                        this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            
                        this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            
                        this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            
                        this.MultAtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            
                        this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            
                        this.issale = base.GetControl<Galbenia.Windows.Controls.HiddenField>("issale");
            
                        // The four text labels get no handlers here either; they are only stored
                        // for other code to read or set.
                        this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            
                        this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            
                        this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            
                        this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            
                        // BillAssistant and pmDropDown are stored without handlers. Each menu item
                        // fetched after them gets its own Click subscription further down.
                        this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            
                        this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            
                        this.ShowBalance = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
            
                        this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            
                        this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            
                        this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            
                        this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            
                        this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            
                        this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            
                        this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            
                        this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            
                        this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            
                        this.btnPtypeExport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPtypeExport");
            
                        // The two layout panels are stored but wired to nothing here.
                        this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            
                        this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            
                        // BillDate and BillCode both subscribe doDataChange. Btype, Department,
                        // the grid, Atype and TotalInmoney share that same handler, so a change to
                        // any of them ends in one method.
                        this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            
                        this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            
                        // Subsite and Employee do not use the shared change handler. They
                        // subscribe doStypeChange and doEtypeChange instead.
                        this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            
                        this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            
                        // Denominated is the only selector editor in this group with no Change
                        // subscription.
                        this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            
                        this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            
                        // Currency subscribes CurrencyChange. The ExchangeRate editor fetched next
                        // gets no handler in this method.
                        this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            
                        this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            
                        this.AlertDay = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            
                        // Of this pair, only NCompleteTotal gets a Change handler. ChargeOffTotal
                        // and NChargeOffTotal follow the same pattern: only the N-prefixed one is
                        // wired, to ChangeChargeOffTotal.
                        this.CompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
            
                        this.NCompleteTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
            
                        this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            
                        // Explain and Comment are the only editors wired to two events each,
                        // Change and EnterPress, with separate handlers for each.
                        this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            
                        this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            
                        // Atypeid1CanSelect is stored with no handler attached here.
                        this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            
                        this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            
                        this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            
                        this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            
                        this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            
                        // The grid is stored as FXGrid, but its events are reached through a
                        // DataGrid cast below. Those events are Change, NewRecord, CellBeginEdit,
                        // RowDoubleClick and SelectionBeforeChanged.
                        this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            
                                    // The six grid columns are kept in locals, not fields, because
                                    // this method only needs them to attach handlers. Each is
                                    // looked up by a name string that also contains the grid's
                                    // name.
                                    Galbenia.Windows.Controls.TextColumn textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
                

                                    Galbenia.Windows.Controls.DateColumn dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
                

                                    Galbenia.Windows.Controls.DateColumn dateColumn2 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
                

                                    // selectorColumn1 gets the most subscriptions of any control
                                    // here: ButtonClick, EnterPress, Change and SelectorSelected,
                                    // each with its own handler.
                                    Galbenia.Windows.Controls.SelectorColumn selectorColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍Grid卍selectorColumn1");
                

                                    Galbenia.Windows.Controls.XWNumberColumn numberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
                

                                    Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn1 = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
                
            
                        // MultAtypeSelect subscribes doMultAtypeSelect on Click; the Atype editor
                        // fetched next joins the shared doDataChange handler.
                        this.MultAtypeSelect = base.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
            
                        this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            
                        this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            
                        // UserCodeOrFullName is stored but gets no handler in this method.
                        this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            
                        // QueryFilter's EnterPress and QueryPtype's Click both go to
                        // doMultQueryPtype. Pressing Enter in the filter and clicking the button
                        // therefore run the same method.
                        this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            
                        this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            
                        this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            
                        // btnPrint gets no handler here. acReport, fetched next, is the only
                        // control whose GetMasterData event is subscribed.
                        this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            
                        this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            
                        this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            
                        this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            
                        this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            
                        this.LoadBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadBill");
            
                        this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            
                        // VaildataDraft and VaildataSave both subscribe doVaildata. The handler
                        // gets the clicked button as its sender, which is the only way it can tell
                        // the two apart.
                        this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            
                        this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            
                        this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            
                        // btnClose is stored with no subscription in this method.
                        this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            
            // Casting through object makes the code compile whatever Action's declared type is. If
            // the runtime object is not an AdvantageGetBillAction, this line throws
            // InvalidCastException before any handler is attached.
            AdvantageGetBillAction action = (AdvantageGetBillAction)(object)this.Action;
            // Form-level events come first. Change goes to doFormChange, kept apart from the
            // doDataChange handler that the individual editors share.
            base.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs to doFormClose, whose Cancel flag the handler can
            // set.
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            // Every menu item from the dropdown gets exactly one Click handler, with one action
            // method per item.
            this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
this.modifyBill.Click += new System.EventHandler(action.doModiBill);
this.RedWord.Click += new System.EventHandler(action.doRedWord);
this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
this.btnPtypeExport.Click += new System.EventHandler(action.doPtypeExport);
((Galbenia.Windows.Controls.EditBase)this.BillDate).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.EditBase)this.BillCode).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.EditBase)this.Subsite).Change += new System.EventHandler(action.doStypeChange);
((Galbenia.Windows.Controls.EditBase)this.Btype).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.EditBase)this.Employee).Change += new System.EventHandler(action.doEtypeChange);
((Galbenia.Windows.Controls.EditBase)this.Currency).Change += new System.EventHandler(action.CurrencyChange);
((Galbenia.Windows.Controls.EditBase)this.NCompleteTotal).Change += new System.EventHandler(action.doNCompleteTotalChange);
((Galbenia.Windows.Controls.EditBase)this.Department).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.EditBase)this.Explain).Change += new System.EventHandler(action.doExpDataChange);
((Galbenia.Windows.Controls.TextEditBase)this.Explain).EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
((Galbenia.Windows.Controls.EditBase)this.Comment).Change += new System.EventHandler(action.doComDataChange);
((Galbenia.Windows.Controls.TextEditBase)this.Comment).EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doComEnterPress);
((Galbenia.Windows.Controls.EditBase)this.NChargeOffTotal).Change += new System.EventHandler(action.ChangeChargeOffTotal);
((Galbenia.Windows.Controls.DataGrid)this.Grid).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.DataGrid)this.Grid).NewRecord += new System.EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
((Galbenia.Windows.Controls.DataGrid)this.Grid).CellBeginEdit += new System.EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
((Galbenia.Windows.Controls.DataGrid)this.Grid).RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
((Galbenia.Windows.Controls.DataGrid)this.Grid).SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
// The text column uses its own TextColumnEnterPressEventArgs, unlike the editors, which use
// EnterPressEventArgs.
textColumn1.EnterPress += new System.EventHandler<TextColumnEnterPressEventArgs>(action.doSerialSearchEnterPress);
((Galbenia.Windows.Controls.Column)dateColumn1).Change += new System.EventHandler<ColumnChangeEventArgs>(action.doDateChange);
((Galbenia.Windows.Controls.Column)dateColumn2).Change += new System.EventHandler<ColumnChangeEventArgs>(action.doDateChange);
// The four selector-column subscriptions cover opening the selector by its button, pressing Enter,
// changing the cell, and confirming a selection.
selectorColumn1.ButtonClick += new System.EventHandler<SelectorButtonClickEventArgs>(action.doAdvantageSelectorInit);
selectorColumn1.EnterPress += new System.EventHandler<SelectorEnterPressEventArgs>(action.doSelectAdvantage);
((Galbenia.Windows.Controls.Column)selectorColumn1).Change += new System.EventHandler<ColumnChangeEventArgs>(action.doAdvantageChange);
selectorColumn1.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.doAdvantageSelectorSelected);
((Galbenia.Windows.Controls.Column)numberColumn1).Change += new System.EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
// The dynamic column subscribes through NotifyConfigEventHandler rather than an EventHandler
// generic. Its handler is the method named SaleBillAction_BeforeNotifyConfig on the same action
// object.
dynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.MultAtypeSelect).Click += new System.EventHandler(action.doMultAtypeSelect);
((Galbenia.Windows.Controls.EditBase)this.Atype).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.EditBase)this.TotalInmoney).Change += new System.EventHandler(action.doDataChange);
((Galbenia.Windows.Controls.TextEditBase)this.QueryFilter).EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.QueryPtype).Click += new System.EventHandler(action.doMultQueryPtype);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.auditBill).Click += new System.EventHandler(action.DoChechBill);
// GetMasterData is subscribed on the report action, not on a button, so it fires from the report
// side rather than from a click on this form.
this.acReport.GetMasterData += new System.EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.auditBillProcess).Click += new System.EventHandler(action.DoChechBillProcess);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Import).Click += new System.EventHandler(action.ImportData);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoadAuditBill).Click += new System.EventHandler(action.doLoadAuditBill);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoadBill).Click += new System.EventHandler(action.LoadBuyBill);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.LoadDraft).Click += new System.EventHandler(action.doLoadDraft);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.VaildataDraft).Click += new System.EventHandler(action.doVaildata);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.VaildataSave).Click += new System.EventHandler(action.doVaildata);
((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnQueryAtype).Click += new System.EventHandler(action.doQueryAuditAtype);
}
    
    /// <summary>
    /// The fields are internal, so other code in the same assembly can read or replace them.
    /// InitializeAction is the only place in this class that assigns them.
    /// </summary>
    internal Galbenia.Windows.Controls.Label lblTitle;
    
    internal Galbenia.Windows.Controls.HiddenField BillType;
    
    internal Galbenia.Windows.Controls.HiddenField BillNumberId;
    
    internal Galbenia.Windows.Controls.HiddenField CheckIndex;
    
    internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
    
    internal Galbenia.Windows.Controls.HiddenField Costing;
    
    internal Galbenia.Windows.Controls.HiddenField PrintOrder;
    
    internal Galbenia.Windows.Controls.HiddenField PrintDraft;
    
    internal Galbenia.Windows.Controls.HiddenField UserConfig;
    
    internal Galbenia.Windows.Controls.HiddenField MultAtype;
    
    internal Galbenia.Windows.Controls.HiddenField isini;
    
    internal Galbenia.Windows.Controls.HiddenField issale;
    
    /// <summary>
    /// Checke, Checker, UpdateE and Tallyer are TextLabels, not editors, so they carry no Change
    /// events to subscribe.
    /// </summary>
    internal Galbenia.Windows.Controls.TextLabel Checke;
    
    internal Galbenia.Windows.Controls.TextLabel Checker;
    
    internal Galbenia.Windows.Controls.TextLabel UpdateE;
    
    internal Galbenia.Windows.Controls.TextLabel Tallyer;
    
    internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
    
    internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
    
    internal Galbenia.Windows.Controls.MenuItem ShowBalance;
    
    internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
    
    internal Galbenia.Windows.Controls.MenuItem modifyBill;
    
    internal Galbenia.Windows.Controls.MenuItem RedWord;
    
    internal Galbenia.Windows.Controls.MenuItem btnBillLog;
    
    internal Galbenia.Windows.Controls.MenuItem btnUpFile;
    
    internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
    
    internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
    
    internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
    
    internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
    
    internal Galbenia.Windows.Controls.MenuItem btnPtypeExport;
    
    internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
    
    internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
    
    internal Galbenia.Windows.Controls.DateEdit BillDate;
    
    internal Galbenia.Windows.Controls.TextEdit BillCode;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
    
    internal Galbenia.Windows.Controls.DropDownEdit Currency;
    
    internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
    
    internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
    
    internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
    
    internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Department;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
    
    internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
    
    internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
    
    internal Galbenia.Windows.Controls.VPanel pnlList;
    
    internal Galbenia.Windows.Controls.VPanel customPanel;
    
    /// <summary>
    /// This field is typed FXGrid, and InitializeAction casts it to DataGrid to reach the grid
    /// events it subscribes.
    /// </summary>
    internal CarpaClient.Controls.FXGrid Grid;
    
    internal Galbenia.Windows.Controls.Button MultAtypeSelect;
    
    internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
    
    internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
    
    internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
    
    internal Galbenia.Windows.Controls.TextEdit QueryFilter;
    
    internal Galbenia.Windows.Controls.Button QueryPtype;
    
    internal Galbenia.Windows.Controls.Button auditBill;
    
    /// <summary>
    /// XWPrintButton has its own control type, and no Click handler is attached to it in
    /// InitializeAction.
    /// </summary>
    internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    
    internal Galbenia.Windows.Controls.ReportAction acReport;
    
    internal Galbenia.Windows.Controls.Button auditBillProcess;
    
    internal Galbenia.Windows.Controls.Button Import;
    
    internal Galbenia.Windows.Controls.Button LoadAuditBill;
    
    internal Galbenia.Windows.Controls.Button LoadBill;
    
    internal Galbenia.Windows.Controls.Button LoadDraft;
    
    internal Galbenia.Windows.Controls.Button VaildataDraft;
    
    internal Galbenia.Windows.Controls.Button VaildataSave;
    
    internal Galbenia.Windows.Controls.Button btnQueryAtype;
    
    /// <summary>
    /// CloseButton has its own control type and no subscription here; closing still raises the
    /// form's Closing event, which is routed to doFormClose.
    /// </summary>
    internal Galbenia.Windows.Controls.CloseButton btnClose;
    }
}
