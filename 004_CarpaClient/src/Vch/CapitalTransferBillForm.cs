/*
 * Wires the capital transfer bill screen to its action object. InitializeAction first looks up
 * each named control into a field: the hidden bill values, the header editors, the detail grid,
 * the menu items and the buttons. It then casts Action to CapitalTransferBillAction and subscribes
 * the action's handlers to form, header, grid, column, report and button events. The fields have
 * to be assigned before the subscriptions, because each += reads one of them. The behavior of the
 * screen sits in the action; this class only connects the controls to it.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using CommonAttribute;

namespace CarpaClient.Vch
{
    public class CapitalTransferBillForm : Form
    {
        /// <summary>
        /// Hidden fields carry bill values that have no visible editor on the form.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField IfCheck;
        internal HiddenField ifauditbill;
        internal HiddenField ifredword;
        internal HiddenField BillGuid;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        /// <summary>
        /// The bill-assistant menu button and its popup menu; each of the six menu items below gets
        /// its Click handler in InitializeAction.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem RedWord;
        internal MenuItem modifyBill;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnSendMessage1;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal DropDownEdit TransferType;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit SubsiteIn;
        internal DropDownEdit Currency;
        /// <summary>
        /// Of these two number editors, only ExchangeRateInput gets a Change handler here;
        /// ExchangeRate gets none.
        /// </summary>
        internal NumberEdit ExchangeRateInput;
        internal NumberEdit ExchangeRate;
        internal DropDownEdit FeeDeductType;
        /// <summary>
        /// The IfConfirm checkbox and the Explain and Comment selectors get no handlers in this
        /// class.
        /// </summary>
        internal CheckBox IfConfirm;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel customPanel;
        internal XWGrid Grid;
        /// <summary>
        /// Command buttons; each one except btnPrint and btnClose gets a Click handler from the
        /// action below.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal Button auditBill;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button ConfirmSave;
        internal Button btnQueryAtype;
        internal CancelButton btnClose;

        /// <summary>
        /// Assignment comes first and subscription second. Each += below reads a field, so moving a
        /// subscription above its GetControl line would dereference null and throw
        /// NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
            this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.IfCheck = this.GetControl<HiddenField>("IfCheck");
            this.ifauditbill = this.GetControl<HiddenField>("ifauditbill");
            this.ifredword = this.GetControl<HiddenField>("ifredword");
            this.BillGuid = this.GetControl<HiddenField>("BillGuid");
            this.Checke = this.GetControl<TextLabel>("Checke");
            this.UpdateE = this.GetControl<TextLabel>("UpdateE");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.RedWord = this.GetControl<MenuItem>("RedWord");
            this.modifyBill = this.GetControl<MenuItem>("modifyBill");
            this.btnBillLog = this.GetControl<MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<MenuItem>("btnPrintRecord");
            this.btnSendMessage1 = this.GetControl<MenuItem>("btnSendMessage1");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.TransferType = this.GetControl<DropDownEdit>("TransferType");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.SubsiteIn = this.GetControl<XWSelectorEdit>("SubsiteIn");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRateInput = this.GetControl<NumberEdit>("ExchangeRateInput");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.FeeDeductType = this.GetControl<DropDownEdit>("FeeDeductType");
            this.IfConfirm = this.GetControl<CheckBox>("IfConfirm");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            this.Grid = this.GetControl<XWGrid>("Grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.auditBill = this.GetControl<Button>("auditBill");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            this.LoadAuditBill = this.GetControl<Button>("LoadAuditBill");
            this.LoadDraft = this.GetControl<Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.ConfirmSave = this.GetControl<Button>("ConfirmSave");
            this.btnQueryAtype = this.GetControl<Button>("btnQueryAtype");
            this.btnClose = this.GetControl<CancelButton>("btnClose");

            // The cast fixes the action type: a form whose Action is another type throws
            // InvalidCastException here, before any handler is attached.
            CapitalTransferBillAction action = (CapitalTransferBillAction)this.Action;
            // Form-level events: Change goes to doFormChange and Closing goes to doFormClose, so
            // the action hears about edits on the form and is notified when the window is closing.
            this.Change += action.doFormChange;
            this.Closing += action.doFormClose;
            this.RedWord.Click += action.doRedWord;
            this.modifyBill.Click += action.doModiBill;
            this.btnBillLog.Click += action.dobtnBillLog;
            this.btnUpFile.Click += action.DoUpFile;
            this.btnPrintRecord.Click += action.dobtnPrintRecord;
            this.btnSendMessage1.Click += action.doSendMessage;
            // Employee, Subsite and SubsiteIn all subscribe doSubsiteOutChange, so one handler
            // runs for a change in any of the three selectors.
            this.Employee.Change += action.doSubsiteOutChange;
            this.Department.Change += action.doDepartmentChange;
            this.TransferType.Change += action.doTransferTypeChange;
            this.Subsite.Change += action.doSubsiteOutChange;
            this.SubsiteIn.Change += action.doSubsiteOutChange;

            //  品号货币
            this.Currency.Change += action.CurrencyChange;
            this.ExchangeRateInput.Change += action.doExchangeRateChange;
            // These are row and cell events of the detail grid; the column handlers below are
            // subscribed on individual columns in addition to them.
            this.Grid.NewRecord += action.doNewRecord;
            this.Grid.CellBeginEdit += action.doGridCellBeginEdit;
            this.Grid.Change += action.doCapitalDataGridChange;
            this.Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            // Columns are reached by name through GetControl, like top-level controls; the two
            // selector columns share doAcAccountChange.
            this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1").Change += action.doAcAccountChange;
            this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2").Change += action.doAcAccountChange;
            // The number columns come in pairs: columns 1 and 2 run doCaculateNPrice and columns 3
            // and 4 run doCaculatePrice. Moving a column from one pair to the other changes which
            // calculation its edits trigger.
            this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1").Change += action.doCaculateNPrice;
            this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2").Change += action.doCaculateNPrice;
            this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3").Change += action.doCaculatePrice;
            this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4").Change += action.doCaculatePrice;
            // The report action is not kept in a field; only its GetMasterData event is hooked,
            // and doGetReportMasterData answers it.
            ReportAction patchrep = this.GetControl<ReportAction>("__reportAction1");
            patchrep.GetMasterData += action.doGetReportMasterData;
            // The button commands are wired last, and each button gets exactly one handler here.
            this.auditBill.Click += action.DoChechBill;
            this.auditBillProcess.Click += action.DoChechBillProcess;
            this.LoadAuditBill.Click += action.doLoadAuditBill;
            this.LoadDraft.Click += action.doLoadDraftBill;
            this.VaildataDraft.Click += action.doSaveDraft;
            this.VaildataSave.Click += action.doPassVch;
            this.ConfirmSave.Click += action.doConfirmSave;
            this.btnQueryAtype.Click += action.doQueryAuditAtype;

        }


    }
}
