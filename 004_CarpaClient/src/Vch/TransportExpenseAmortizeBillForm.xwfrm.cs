/*
 * Binds the transport expense amortization bill form's controls to internal fields and routes many
 * events to the form's action. Fourteen hidden fields hold values with no visible editor. Menu
 * items cover chores such as the bill log, file upload, print records and print counts, and two
 * grids of different types sit in the form. The date, code, department and GridFy edits share
 * doDataChange, while employee, subsite, currency, share mode, explain and comment changes have
 * their own handlers. A report action control is fetched only to hook its data events, and both
 * validation buttons share doVaildata.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class TransportExpenseAmortizeBillForm : Form
    {
        /// <summary>
        /// None of the hidden fields gets a handler here, so their values are read or written only
        /// through these fields.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardNo;
        internal HiddenField VipCardKl;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField Costing;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        /// <summary>
        /// Checke and Checker are two separate TextLabel controls, each fetched under its own exact
        /// name.
        /// </summary>
        internal TextLabel Checke;
        internal TextLabel Checker;
        internal Label VipCardNote;
        /// <summary>
        /// Each MenuItem field below gets a Click handler, but BillAssistant and pmDropDown
        /// themselves get none.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem ShowHeadDetail;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal TextEdit ExchangeRate;
        internal DropDownEdit ShareMode;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal XWGrid GridFy;
        /// <summary>
        /// FXGrid is reached through the Controls qualifier, which is resolved by name lookup from
        /// CarpaClient.Vch. It is a different type from the XWGrid used for GridFy.
        /// </summary>
        internal Controls.FXGrid GridRI;
        internal Button auditBill;
        internal Button auditBillProcess;
        internal Button btnAmortize;
        internal Button btnSelectBuybill;
        internal XWPrintButton btnPrint;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            BillType = GetControl<HiddenField>("BillType");
            DefaultQty = GetControl<HiddenField>("DefaultQty");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            hdnMngSerial = GetControl<HiddenField>("hdnMngSerial");
            VipCardNo = GetControl<HiddenField>("VipCardNo");
            VipCardKl = GetControl<HiddenField>("VipCardKl");
            GridType = GetControl<HiddenField>("GridType");
            PriceTrack = GetControl<HiddenField>("PriceTrack");
            Costing = GetControl<HiddenField>("Costing");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            UserConfig = GetControl<HiddenField>("UserConfig");
            Checke = GetControl<TextLabel>("Checke");
            Checker = GetControl<TextLabel>("Checker");
            VipCardNote = GetControl<Label>("VipCardNote");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            modifyBill = GetControl<MenuItem>("modifyBill");
            RedWord = GetControl<MenuItem>("RedWord");
            ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
            btnBillLog = GetControl<MenuItem>("btnBillLog");
            btnUpFile = GetControl<MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Subsite = GetControl<XWSelectorEdit>("Subsite");
            Department = GetControl<XWSelectorEdit>("Department");
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<TextEdit>("ExchangeRate");
            ShareMode = GetControl<DropDownEdit>("ShareMode");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            GridFy = GetControl<XWGrid>("GridFy");
            GridRI = GetControl<Controls.FXGrid>("GridRI");
            auditBill = GetControl<Button>("auditBill");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            btnAmortize = GetControl<Button>("btnAmortize");
            btnSelectBuybill = GetControl<Button>("btnSelectBuybill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // The report action is kept only in a local. It is fetched so that its InitDetailList
            // and GetMasterData events can be hooked further down.
            var __reportAction1 = GetControl<ReportAction>("__reportAction1");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            // btnClose gets no handler here; the form's Closing event, wired below, is the close
            // hook.
            btnClose = GetControl<CloseButton>("btnClose");
            
            // Every subscription below needs the typed action, so the cast comes first; if Action
            // is another type, it throws before any handler is attached.
            TransportExpenseAmortizeBillAction action = (TransportExpenseAmortizeBillAction)this.Action;
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, whose Cancel flag lets doFormClose keep the form
            // open.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            // BillDate, BillCode, Department and GridFy changes all reach doDataChange, so that
            // handler may see any of those controls as the sender.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            // Currency changes go to CurrencyChange, while ExchangeRate is fetched above but gets
            // no handler here.
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.ShareMode.Change += new EventHandler(action.doShareModeChange);
            // Explain and Comment each hook both Change and EnterPress, so editing the selector
            // and pressing Enter in it take different paths into the action.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // GridFy's NewRecord goes to doNewRecord with DataGridNewRecordEventArgs, while its
            // Change joins the shared doDataChange.
            this.GridFy.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridFy.Change += new EventHandler(action.doDataChange);
            // Of GridRI's events, only CellBeginEdit is hooked, and doGridCellBeginEdit receives
            // DataGridCellBeginEditEventArgs.
            this.GridRI.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            this.btnAmortize.Click += new EventHandler(action.doAmortize);
            this.btnSelectBuybill.Click += new EventHandler(action.doSelectBuybill);
            // The report action's two events use their own argument types, so their handlers take
            // ReportInitDetailListEventArgs and ReportGetMasterDataEventArgs rather than plain
            // EventArgs.
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so that handler must use the
            // sender if it needs to tell draft from save.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
        }

    }
}
