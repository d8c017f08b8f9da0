namespace CarpaClient.QP.Nvip
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class VipCentToMoneyForm : Form
	{
		internal Galbenia.Windows.Controls.HiddenField vipcardid;
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField checke;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField ifyearbill;
		internal Galbenia.Windows.Controls.TextEdit makebill;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.TextEdit vipcard;
		internal Galbenia.Windows.Controls.Button ReadCard;
		internal Galbenia.Windows.Controls.TextEdit bname;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.NumberEdit BeforeYeCent;
		internal Galbenia.Windows.Controls.TextEdit beforeczmoney;
		internal Galbenia.Windows.Controls.NumberEdit ChangeCent;
		internal Galbenia.Windows.Controls.TextEdit ChangeMoney;
		internal Galbenia.Windows.Controls.TextEdit afteryecent;
		internal Galbenia.Windows.Controls.TextEdit afterczmoney;
		internal Galbenia.Windows.Controls.XWSelectorEdit btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.Label LabelTip;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button showatype;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.vipcardid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardid");
			this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.checke = base.GetControl<Galbenia.Windows.Controls.HiddenField>("checke");
			this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.ifyearbill = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifyearbill");
			this.makebill = base.GetControl<Galbenia.Windows.Controls.TextEdit>("makebill");
			this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.vipcard = base.GetControl<Galbenia.Windows.Controls.TextEdit>("vipcard");
			this.ReadCard = base.GetControl<Galbenia.Windows.Controls.Button>("ReadCard");
			this.bname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("bname");
			this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.BeforeYeCent = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("BeforeYeCent");
			this.beforeczmoney = base.GetControl<Galbenia.Windows.Controls.TextEdit>("beforeczmoney");
			this.ChangeCent = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChangeCent");
			this.ChangeMoney = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ChangeMoney");
			this.afteryecent = base.GetControl<Galbenia.Windows.Controls.TextEdit>("afteryecent");
			this.afterczmoney = base.GetControl<Galbenia.Windows.Controls.TextEdit>("afterczmoney");
			this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.LabelTip = base.GetControl<Galbenia.Windows.Controls.Label>("LabelTip");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			this.showatype = base.GetControl<Galbenia.Windows.Controls.Button>("showatype");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			VipCentToMoneyAction action = ((VipCentToMoneyAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			this.BillDate.Change += new System.EventHandler(action.doDateChange);
			this.Employee.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doEtypeSelected);
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.vipcard.Change += new System.EventHandler(action.doVipchanged);
			this.ReadCard.Click += new System.EventHandler(action.doReadVipCard);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Department.Change += new System.EventHandler(action.doDtypeChange);
			this.ChangeCent.Change += new System.EventHandler(action.doSetChangeCent);
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			__reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.DoGetMaster);
			__reportAction1.InitReportStyle += new System.EventHandler<Galbenia.Windows.Controls.ReportInitStyleEventArgs>(action.DoInitReportStyle);
			this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
			this.showatype.Click += new System.EventHandler(action.doShowAtype);
		}
	}
}
