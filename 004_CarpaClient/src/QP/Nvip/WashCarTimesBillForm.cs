/*
 * Builds the car wash times bill form. Each named control is fetched into a field, or into a local
 * for the two unnamed helpers. A WashCarTimesBillAction then receives the change, Enter and click
 * events that drive the bill. Member card entry, employee selection, the wash count and total
 * money edits, and the validation and balance buttons each route to their own handlers on that
 * action. The print report's GetMasterData event is answered by the same action instance, so
 * printing and editing share one action object.
 */
namespace CarpaClient.QP.Nvip
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class WashCarTimesBillForm : Form
	{
		/// <summary>
		/// None of the eight hidden fields gets a handler in this method; they are only stored.
		/// </summary>
		internal HiddenField vipcardid;
		internal HiddenField billtype;
		internal HiddenField Checke;
		internal HiddenField PrintOrder;
		internal HiddenField hdnGridReadOnly;
		internal HiddenField billnumberid;
		internal HiddenField MultAtype;
		internal HiddenField ifyearbill;
		internal TextLabel makebill;
		internal DateEdit BillDate;
		internal TextEdit BillCode;
		internal SelectorEdit VipCardSeletor;
		internal TextEdit vipcard;
		internal XWSelectorEdit PlateNumber;
		internal XWSelectorEdit btype;
		internal TextEdit state;
		internal TextEdit bname;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit Department;
		internal TextEdit vipCZMoney;
		internal TextEdit vipczhmoney;
		internal NumberEdit wxtotal;
		internal NumberEdit totalmoney;
		internal NumberEdit TotalInMoney;
		internal DateEdit enddate;
		internal XWSelectorEdit atypeFullName;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal Label LabelTip;
		internal Button btnSendMessage;
		internal XWPrintButton btnPrint;
		internal Button btnBalanceProcess;
		internal Button VaildataSave;
		internal Button showAtype;
		internal  CloseButton btnClose;

		protected override void InitializeAction()
		{
			this.vipcardid = this.GetControl<HiddenField>("vipcardid");
			this.billtype = this.GetControl<HiddenField>("billtype");
			this.Checke = this.GetControl<HiddenField>("Checke");
			this.PrintOrder = this.GetControl<HiddenField>("PrintOrder");
			this.hdnGridReadOnly = this.GetControl<HiddenField>("hdnGridReadOnly");
			this.billnumberid = this.GetControl<HiddenField>("billnumberid");
			this.MultAtype = this.GetControl<HiddenField>("MultAtype");
			this.ifyearbill = this.GetControl<HiddenField>("ifyearbill");
			this.makebill = this.GetControl<TextLabel>("makebill");
			this.BillDate = this.GetControl<DateEdit>("BillDate");
			this.BillCode = this.GetControl<TextEdit>("BillCode");
			this.VipCardSeletor = this.GetControl<SelectorEdit>("VipCardSeletor");
			this.vipcard = this.GetControl<TextEdit>("vipcard");
			this.PlateNumber = this.GetControl<XWSelectorEdit>("PlateNumber");
			this.btype = this.GetControl<XWSelectorEdit>("btype");
			this.state = this.GetControl<TextEdit>("state");
			this.bname = this.GetControl<TextEdit>("bname");
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
			this.Department = this.GetControl<XWSelectorEdit>("Department");
			this.vipCZMoney = this.GetControl<TextEdit>("vipCZMoney");
			this.vipczhmoney = this.GetControl<TextEdit>("vipczhmoney");
			this.wxtotal = this.GetControl<NumberEdit>("wxtotal");
			this.totalmoney = this.GetControl<NumberEdit>("totalmoney");
			this.TotalInMoney = this.GetControl<NumberEdit>("TotalInMoney");
			this.enddate = this.GetControl<DateEdit>("enddate");
			this.atypeFullName = this.GetControl<XWSelectorEdit>("atypeFullName");
			// __button1 and __reportAction1 are fetched between the field lookups but kept as
			// locals, because they are only needed to attach doMultAtypeSelector and DoGetMaster
			// below.
			Button __button1 = this.GetControl<Button>("__button1");
			this.Explain = this.GetControl<XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<XWSelectorEdit>("Comment");
			this.LabelTip = this.GetControl<Label>("LabelTip");
			this.btnSendMessage = this.GetControl<Button>("btnSendMessage");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			this.btnBalanceProcess = this.GetControl<Button>("btnBalanceProcess");
			this.VaildataSave = this.GetControl<Button>("VaildataSave");
			this.showAtype = this.GetControl<Button>("showAtype");
			// Several controls are fetched but get no handler in this method, including btnClose,
			// btnPrint, LabelTip, BillCode, state and bname.
			this.btnClose = this.GetControl<CloseButton>("btnClose");

            WashCarTimesBillAction action = (WashCarTimesBillAction)this.Action;
			this.BillDate.Change += action.doDateChange;
			// Enter, button click, selection and text change on the card selector go to four
			// different handlers, so each way of entering a card reaches its own method. The
			// separate vipcard text edit has its own Change handler, doVipchanged.
			this.VipCardSeletor.EnterPress += action.doSeletorQueryVipcard;
			this.VipCardSeletor.ButtonClick += action.doOpenVipCardSelector;
			this.VipCardSeletor.SelectorSelected += action.doVipCardSelected;
			this.VipCardSeletor.Change += action.doVipSelectorChanged;
			this.vipcard.Change += action.doVipchanged;
			// Employee likewise splits selection, change and Enter across three handlers, while
			// Subsite reacts only to Change.
			this.Employee.SelectorSelected += action.doEtypeSelected;
			this.Employee.Change += action.doEtypeChanged;
			this.Employee.EnterPress += action.doETypeEnterPress;
			this.Subsite.Change += action.doStypeChange;
			// Department and atypeFullName both send Enter to doEnterPress, so that one handler
			// serves both fields and a change to it affects both.
			this.Department.EnterPress += action.doEnterPress;
			// The wash count and total money NumberEdits send their Change events to separate
			// handlers.
			this.wxtotal.Change += action.doTimesChage;
			this.totalmoney.Change += action.dototalmoneyChange;
			this.atypeFullName.EnterPress += action.doEnterPress;
			__button1.Click += action.doMultAtypeSelector;
			// Explain and Comment each have their own Enter handler rather than sharing
			// doEnterPress.
			this.Explain.EnterPress += action.doExpEnterPress;
			this.Comment.EnterPress += action.doComEnterPress;
			this.btnSendMessage.Click += action.doSendMessage;
			// GetMasterData on the report action is answered by DoGetMaster on the same action
			// instance that handles the form's edits.
			__reportAction1.GetMasterData += action.DoGetMaster;
			this.btnBalanceProcess.Click += action.doShowBalance;
			this.VaildataSave.Click += action.doVaildata;
			this.showAtype.Click += action.doShowAtype;
		}
	}
}
