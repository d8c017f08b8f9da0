using System;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
namespace CarpaClient.QP.Nvip
{
    public class VipAddMoneyBillForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.HiddenField vipcardid;
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField checke;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField billtype;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField MultAtype;
        internal Galbenia.Windows.Controls.HiddenField ifyearbill;
        internal Galbenia.Windows.Controls.TextLabel makebill;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.SelectorEdit VipCardSeletor;
        internal Galbenia.Windows.Controls.TextEdit vipcard;
        internal Galbenia.Windows.Controls.Button ReadCard;
        internal Galbenia.Windows.Controls.TextEdit bname;
        internal Galbenia.Windows.Controls.XWSelectorEdit PlateNumber;
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
        internal Galbenia.Windows.Controls.TextEdit state;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        internal Galbenia.Windows.Controls.TextEdit Atypeid1Name;
        internal Galbenia.Windows.Controls.HiddenField Atypeid1;
        internal Galbenia.Windows.Controls.TextEdit vipCZMoney;
        internal Galbenia.Windows.Controls.TextEdit vipczhmoney;
        internal Galbenia.Windows.Controls.NumberEdit TotalMoney;
        internal Galbenia.Windows.Controls.NumberEdit PreferenceMoney;
        internal Galbenia.Windows.Controls.NumberEdit TotalInMoney;
        internal Galbenia.Windows.Controls.DateEdit endate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.Button MultAtypeSelector;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        internal Galbenia.Windows.Controls.Label LabelTip;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button btnSendMessage;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnBalanceProcess;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button showatype;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.vipcardid = GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardid");
            this.BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.checke = GetControl<Galbenia.Windows.Controls.HiddenField>("checke");
            this.PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.billtype = GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
            this.hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.MultAtype = GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
            this.ifyearbill = GetControl<Galbenia.Windows.Controls.HiddenField>("ifyearbill");
            this.makebill = GetControl<Galbenia.Windows.Controls.TextLabel>("makebill");
            this.Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.VipCardSeletor = GetControl<Galbenia.Windows.Controls.SelectorEdit>("VipCardSeletor");
            this.vipcard = GetControl<Galbenia.Windows.Controls.TextEdit>("vipcard");
            this.ReadCard = GetControl<Galbenia.Windows.Controls.Button>("ReadCard");
            this.bname = GetControl<Galbenia.Windows.Controls.TextEdit>("bname");
            this.PlateNumber = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("PlateNumber");
            this.btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.AlertDay = GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
            this.state = GetControl<Galbenia.Windows.Controls.TextEdit>("state");
            this.Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.Atypeid1Name = GetControl<Galbenia.Windows.Controls.TextEdit>("Atypeid1Name");
            this.Atypeid1 = GetControl<Galbenia.Windows.Controls.HiddenField>("Atypeid1");
            this.vipCZMoney = GetControl<Galbenia.Windows.Controls.TextEdit>("vipCZMoney");
            this.vipczhmoney = GetControl<Galbenia.Windows.Controls.TextEdit>("vipczhmoney");
            this.TotalMoney = GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalMoney");
            this.PreferenceMoney = GetControl<Galbenia.Windows.Controls.NumberEdit>("PreferenceMoney");
            this.TotalInMoney = GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInMoney");
            this.endate = GetControl<Galbenia.Windows.Controls.DateEdit>("endate");
            this.Atype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.MultAtypeSelector = GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelector");
            this.Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.NChargeOffTotal = GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.LabelTip = GetControl<Galbenia.Windows.Controls.Label>("LabelTip");
            this.auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.btnSendMessage = GetControl<Galbenia.Windows.Controls.Button>("btnSendMessage");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.ReportAction reportAction1 = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.btnBalanceProcess = GetControl<Galbenia.Windows.Controls.Button>("btnBalanceProcess");
            this.LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.showatype = GetControl<Galbenia.Windows.Controls.Button>("showatype");
            this.btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
    
            // cast action
            VipAddMoneyBillAction realAction = (VipAddMoneyBillAction) this.Action;
            
            // attach events
            this.Loaded += new System.EventHandler(realAction.doInit);
            this.BillDate.Change += new System.EventHandler(realAction.doDateChange);
            this.VipCardSeletor.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doSeletorQueryVipcard);
            this.VipCardSeletor.ButtonClick += new System.EventHandler(realAction.doOpenVipCardSelector);
            this.VipCardSeletor.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(realAction.doVipCardSelected);
            this.VipCardSeletor.Change += new System.EventHandler(realAction.doVipSelectorChanged);
            this.vipcard.Change += new System.EventHandler(realAction.doVipchanged);
            this.ReadCard.Click += new System.EventHandler(realAction.doReadVipCard);
            this.Employee.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(realAction.doEtypeSelected);
            this.Employee.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doETypeEnterPress);
            this.Employee.Change += new System.EventHandler(realAction.doEtypeChange);
            this.Subsite.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doSTypeEnterPress);
            this.Subsite.Change += new System.EventHandler(realAction.doStypeChange);
            this.Department.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doEnterPress);
            this.Department.Change += new System.EventHandler(realAction.doDateChange);
            this.TotalMoney.Change += new System.EventHandler(realAction.doSetTotalinMoney);
            this.PreferenceMoney.Change += new System.EventHandler(realAction.doPreferenceMoneyChange);
            this.Atype.GotFocus += new System.EventHandler(realAction.onGotFocus);
            this.MultAtypeSelector.Click += new System.EventHandler(realAction.doMultAtypeSelector);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doExpEnterPress);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doComEnterPress);
            this.auditBill.Click += new System.EventHandler(realAction.DoChechBill);
            this.btnSendMessage.Click += new System.EventHandler(realAction.doSendMessage);
            reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(realAction.DoGetMaster);
            reportAction1.InitReportStyle += new System.EventHandler<Galbenia.Windows.Controls.ReportInitStyleEventArgs>(realAction.DoInitReportStyle);
            this.btnBalanceProcess.Click += new System.EventHandler(realAction.doShowBalance);
            this.LoadDraft.Click += new System.EventHandler(realAction.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(realAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(realAction.doVaildata);
            this.showatype.Click += new System.EventHandler(realAction.doShowAtype);
        }
        #endregion
    }

}
