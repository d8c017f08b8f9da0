/*
 * Binds the many controls of a bill-entry form to a DepBillAction: hidden fields, header edits, a
 * drop-down of bill tool menu items, a detail grid with three specific columns, a report action
 * and several command buttons. InitializeAction fills every field by name and keeps the three grid
 * columns and the report action only in locals. It then casts Action and subscribes the handlers,
 * all of which are instance methods of that one action object. Several header edits share
 * doDataChange, while employee, subsite, currency, explain and comment have their own change
 * handlers. Some handlers serve more than one source, such as doVaildata for both validate buttons
 * and doMultQueryPtype for the query button and Enter in the filter box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class DepBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// BillType through UserConfig are hidden fields with no handler here; they are only
        /// exposed as internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        /// <summary>
        /// The four TextLabel fields get no handler in this setup.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// Each MenuItem from ShowHeadDetail to btnSendMessage gets its own Click handler below,
        /// one distinct method per item.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        /// <summary>
        /// Currency has its own change handler, but ExchangeRate next to it gets none. Edits to the
        /// rate run no handler from this setup.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.Button withdrawing;
        /// <summary>
        /// pnlList and customPanel are panels with no event handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
        /// <summary>
        /// UserCodeOrFullName gets no handler here. Only QueryFilter and QueryPtype are linked to
        /// the query handler.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        internal Galbenia.Windows.Controls.Button QueryPtype;
        internal Galbenia.Windows.Controls.Button auditBill;
        /// <summary>
        /// btnPrint gets no handler in this setup.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        /// <summary>
        /// btnClose is a CloseButton with no subscription here.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            // All lookups finish before the cast and the handler block, because each subscription
            // reads a field or local filled here.
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.withdrawing = base.GetControl<Galbenia.Windows.Controls.Button>("withdrawing");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // The two number columns and the dynamic column are fetched by their __-prefixed names
            // and stored only in locals. After this method returns, their Change and
            // BeforeNotifyConfig subscriptions are the only references this class keeps.
            Galbenia.Windows.Controls.XWNumberColumn 卍Grid卍depreciation卍column = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn 卍Grid卍worktime卍column = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWDynamicColumn 卍Grid卍changeDataType卍column = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.TotalInmoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The report action is likewise local. Its one use is the GetMasterData subscription
            // below.
            Galbenia.Windows.Controls.ReportAction 卍reportAction卍reportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast throws InvalidCastException if Action is any other type, and then no
            // handler in this block is attached. Every handler below runs on this same action
            // instance.
            DepBillAction action = (DepBillAction)this.Action;
            // Change, Closing and Loaded are subscribed on the form itself, separately from the
            // change handlers of its child controls.
            this.Change += new System.EventHandler(action.doFormChange);
            // Closing passes a CancelEventArgs, whose Cancel flag doFormClose can set to ask that
            // the close be stopped.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doFormLoad);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            // doDataChange is shared by BillDate, BillCode, Department, Atype and TotalInmoney, so
            // a change in any of them runs the same code. If the handler must know which field
            // changed, only its sender can tell.
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            // Employee and Subsite go to their own handlers, doEtypeChange and doStypeChange,
            // rather than the shared doDataChange.
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            // Explain and Comment each get two handlers. One runs on Change and one on Enter, and
            // the Enter handler receives EnterPressEventArgs.
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.withdrawing.Click += new System.EventHandler(action.DoWithdrawing);
            // The grid has four handlers: Change, NewRecord, CellBeginEdit and
            // SelectionBeforeChanged. NewRecord and CellBeginEdit receive their own typed event
            // args.
            this.Grid.Change += new System.EventHandler(action.doGridDataChange);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            // Besides Grid.Change, the depreciation and worktime columns each have a Change
            // handler that takes ColumnChangeEventArgs.
            卍Grid卍depreciation卍column.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoDepreciationChange);
            卍Grid卍worktime卍column.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoWorktimeChange);
            // BeforeNotifyConfig uses the NotifyConfigEventHandler delegate, not EventHandler<T>.
            // The handler's signature must match that delegate.
            卍Grid卍changeDataType卍column.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            this.Atype.Change += new System.EventHandler(action.doDataChange);
            this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
            // doMultQueryPtype is bound both to EventHandler<EnterPressEventArgs> here and to a
            // plain EventHandler for the QueryPtype click. For one method to convert to both, its
            // second parameter must be a type that both EventArgs and EnterPressEventArgs convert
            // to, such as EventArgs.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            // auditBill, auditBillProcess, LoadAuditBill and btnQueryAtype each go to a different
            // handler: DoChechBill, DoChechBillProcess, doLoadAuditBill and doQueryAuditAtype.
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            // GetMasterData hands ReportGetMasterDataEventArgs to doGetReportMasterData. This is
            // the only link from the report action to the form's action.
            卍reportAction卍reportAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both run doVaildata. The sender is the only thing
            // telling the two buttons apart.
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }

        /// <summary>
        /// The constructor does nothing. Control lookup and event wiring happen in
        /// InitializeAction.
        /// </summary>
        public DepBillForm()
        {
        }
    }
}
