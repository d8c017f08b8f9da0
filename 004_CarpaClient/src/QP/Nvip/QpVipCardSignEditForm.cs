/*
 * Resolves a large edit form by key: four HiddenFields, a PageControl with three TabPage fields,
 * many editors, two grids, two grid selector columns and a ReportAction. It then binds selected
 * events to QpVipCardSignEditAction. Only some editors get handlers; the rest are just stored in
 * fields. Several handlers are shared between controls. Some controls raise two different events
 * into the action, so one user action can call more than one handler.
 */
namespace CarpaClient.QP.Nvip
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;

	public class QpVipCardSignEditForm : Form
	{
		/// <summary>
		/// These four HiddenField controls get no handlers in this method and are reachable only
		/// through their fields.
		/// </summary>
		internal HiddenField inicanmodify;
		internal HiddenField iniModifyTotal;
		internal HiddenField VipCardId;
		internal HiddenField isbatch;
		internal PageControl PageControl;
		internal TabPage CardPage;
		internal XWSelectorEdit PlateNumber;
		internal TextEdit AutoType;
		internal TextEdit Color;
		/// <summary>
		/// btypeFullName and BtypeFullName are separate fields that differ only in letter case, and
		/// each is resolved by its own key.
		/// </summary>
		internal XWSelectorEdit btypeFullName;
		internal DropDownEdit CarType;
		internal TextEdit preVipCard;
		internal TextEdit extVipCard;
		internal TextEdit bgnVipCard;
		internal NumberEdit numVipCard;
		internal TextEdit VipCardCode;
		internal XWSelectorEdit vipcardtypename;
		internal DropDownEdit DiscountType;
		internal NumberEdit cardtypediscount;
		internal XWSelectorEdit BtypeFullName;
		internal TextEdit Bname;
		internal NumberEdit RepairItemsDiscount;
		internal NumberEdit CarWashPrice;
		internal DateEdit Bbirthday;
		internal TextEdit Btel;
		internal TextEdit Pycode;
		internal TextEdit Bpostcode;
		internal TextEdit Btrade;
		internal TextEdit Baddr;
		internal DropDownEdit Bsex;
		internal DropDownEdit deleted;
		internal TextEdit BIDcard;
		internal XWSelectorEdit etypeFullName;
		internal DateEdit CreateDate;
		internal DateEdit EndDate;
		internal NumberEdit BeginMoney;
		internal NumberEdit Ljtotal;
		internal NumberEdit BeginCent;
		/// <summary>
		/// ifjf gets no event handler here, unlike the IsCz and IsWashTimes checkboxes.
		/// </summary>
		internal CheckBox ifjf;
		internal NumberEdit EndCent;
		internal DropDownEdit CardIDSpecify;
		internal TextEdit Comment;
		internal CheckBox IsCz;
		internal NumberEdit qCczMoney;
		internal NumberEdit lJczMoney;
		internal NumberEdit UsedMoney;
		internal NumberEdit cZyeMoney;
		internal CheckBox IsWashTimes;
		internal NumberEdit CanWashTimes00;
		internal NumberEdit CanWashTimesTotal;
		internal NumberEdit WashedTimes;
		internal NumberEdit CanWashTimes;
		internal TabPage LimitRepairItemsPage;
		internal XWGrid GridServiceLimt;
		internal TabPage RemindEventPage;
		internal XWGrid RemindEventGrid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnReadVipCard;
		internal Button btnOk;
		internal Button btnCardType;
		internal Button btnCustom;
		internal Button btnOKCharge;
		internal CloseButton btnClose;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			// Lookups run in a fixed order that fills all fields before any handler is attached,
			// because the subscriptions below dereference these fields.
			this.inicanmodify = this.GetControl<HiddenField>("inicanmodify");
			this.iniModifyTotal = this.GetControl<HiddenField>("iniModifyTotal");
			this.VipCardId = this.GetControl<HiddenField>("VipCardId");
			this.isbatch = this.GetControl<HiddenField>("isbatch");
			this.PageControl = this.GetControl<PageControl>("PageControl");
			this.CardPage = this.GetControl<TabPage>("CardPage");
			this.PlateNumber = this.GetControl<XWSelectorEdit>("PlateNumber");
			this.AutoType = this.GetControl<TextEdit>("AutoType");
			this.Color = this.GetControl<TextEdit>("Color");
			this.btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");
			this.CarType = this.GetControl<DropDownEdit>("CarType");
			this.preVipCard = this.GetControl<TextEdit>("preVipCard");
			this.extVipCard = this.GetControl<TextEdit>("extVipCard");
			this.bgnVipCard = this.GetControl<TextEdit>("bgnVipCard");
			this.numVipCard = this.GetControl<NumberEdit>("numVipCard");
			this.VipCardCode = this.GetControl<TextEdit>("VipCardCode");
			this.vipcardtypename = this.GetControl<XWSelectorEdit>("vipcardtypename");
			this.DiscountType = this.GetControl<DropDownEdit>("DiscountType");
			this.cardtypediscount = this.GetControl<NumberEdit>("cardtypediscount");
			this.BtypeFullName = this.GetControl<XWSelectorEdit>("BtypeFullName");
			this.Bname = this.GetControl<TextEdit>("Bname");
			this.RepairItemsDiscount = this.GetControl<NumberEdit>("RepairItemsDiscount");
			this.CarWashPrice = this.GetControl<NumberEdit>("CarWashPrice");
			this.Bbirthday = this.GetControl<DateEdit>("Bbirthday");
			this.Btel = this.GetControl<TextEdit>("Btel");
			this.Pycode = this.GetControl<TextEdit>("Pycode");
			this.Bpostcode = this.GetControl<TextEdit>("Bpostcode");
			this.Btrade = this.GetControl<TextEdit>("Btrade");
			this.Baddr = this.GetControl<TextEdit>("Baddr");
			this.Bsex = this.GetControl<DropDownEdit>("Bsex");
			this.deleted = this.GetControl<DropDownEdit>("deleted");
			this.BIDcard = this.GetControl<TextEdit>("BIDcard");
			this.etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
			this.CreateDate = this.GetControl<DateEdit>("CreateDate");
			this.EndDate = this.GetControl<DateEdit>("EndDate");
			this.BeginMoney = this.GetControl<NumberEdit>("BeginMoney");
			this.Ljtotal = this.GetControl<NumberEdit>("Ljtotal");
			this.BeginCent = this.GetControl<NumberEdit>("BeginCent");
			this.ifjf = this.GetControl<CheckBox>("ifjf");
			this.EndCent = this.GetControl<NumberEdit>("EndCent");
			this.CardIDSpecify = this.GetControl<DropDownEdit>("CardIDSpecify");
			this.Comment = this.GetControl<TextEdit>("Comment");
			this.IsCz = this.GetControl<CheckBox>("IsCz");
			this.qCczMoney = this.GetControl<NumberEdit>("qCczMoney");
			this.lJczMoney = this.GetControl<NumberEdit>("lJczMoney");
			this.UsedMoney = this.GetControl<NumberEdit>("UsedMoney");
			this.cZyeMoney = this.GetControl<NumberEdit>("cZyeMoney");
			this.IsWashTimes = this.GetControl<CheckBox>("IsWashTimes");
			this.CanWashTimes00 = this.GetControl<NumberEdit>("CanWashTimes00");
			this.CanWashTimesTotal = this.GetControl<NumberEdit>("CanWashTimesTotal");
			this.WashedTimes = this.GetControl<NumberEdit>("WashedTimes");
			this.CanWashTimes = this.GetControl<NumberEdit>("CanWashTimes");
			this.LimitRepairItemsPage = this.GetControl<TabPage>("LimitRepairItemsPage");
			// __button1 is kept only as a local, so after this method its Click subscription to
			// doAddCardTypeRepairItems is its only link to the action.
			Button __button1 = this.GetControl<Button>("__button1");
			this.GridServiceLimt = this.GetControl<XWGrid>("GridServiceLimt");
			// These keys contain the 卍 character and must be copied exactly, or the selector
			// columns will not be found.
			XWSelectorColumn __卍GridServiceLimt卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍GridServiceLimt卍xWSelectorColumn1");
			XWSelectorColumn __卍GridServiceLimt卍xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍GridServiceLimt卍xWSelectorColumn2");
			this.RemindEventPage = this.GetControl<TabPage>("RemindEventPage");
			this.RemindEventGrid = this.GetControl<XWGrid>("RemindEventGrid");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			// __reportAction1 is also only a local, and its GetMasterData event is what lets the
			// action supply the report's master data.
			ReportAction __reportAction1 = this.GetControl<ReportAction>("__reportAction1");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnReadVipCard = this.GetControl<Button>("btnReadVipCard");
			this.btnOk = this.GetControl<Button>("btnOk");
			this.btnCardType = this.GetControl<Button>("btnCardType");
			this.btnCustom = this.GetControl<Button>("btnCustom");
			this.btnOKCharge = this.GetControl<Button>("btnOKCharge");
			this.btnClose = this.GetControl<CloseButton>("btnClose");

			// The explicit cast throws InvalidCastException if Action is of another type, so no
			// handler is attached in that case.
			var action = (QpVipCardSignEditAction)this.Action;
			// PlateNumber sends SelectorNotify and Change to two different handlers, so choosing
			// from the selector can run both.
			this.PlateNumber.SelectorNotify += new System.EventHandler(action.onNotify);
			this.PlateNumber.Change += new System.EventHandler(action.onChange);
			// DoBtypeChange is subscribed to both btypeFullName and BtypeFullName, so it is
			// reached from either editor.
			this.btypeFullName.Change += new System.EventHandler(action.DoBtypeChange);
			this.vipcardtypename.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doTextChange);
			this.BtypeFullName.Change += new System.EventHandler(action.DoBtypeChange);
			// doFillcode is bound to both Change and LostFocus, so editing Bname and then leaving
			// it can call doFillcode twice.
			this.Bname.Change += new System.EventHandler(action.doFillcode);
			this.Bname.LostFocus += new System.EventHandler(action.doFillcode);
			// BeginCent is the only cent field with a handler here; EndCent gets none.
			this.BeginCent.Change += new System.EventHandler(action.centonchang);
			// IsCz raises Change into doChkChange and Click into doCheckCzyeMoney. One click can
			// call both, and their relative order is set by the CheckBox control, not by this
			// method.
			this.IsCz.Change += new System.EventHandler(action.doChkChange);
			this.IsCz.Click += new System.EventHandler(action.doCheckCzyeMoney);
			// qCczMoney is the only money editor with a handler; lJczMoney, UsedMoney and
			// cZyeMoney get none here.
			this.qCczMoney.Change += new System.EventHandler(action.doChangeTotal);
			// IsWashTimes follows the same two-event pattern as IsCz, with its own pair of
			// handlers.
			this.IsWashTimes.Change += new System.EventHandler(action.doChkIsWashChange);
			this.IsWashTimes.Click += new System.EventHandler(action.doCheckCanWashTimes);
			// CanWashTimes00 is the only wash-times editor wired; CanWashTimesTotal, WashedTimes
			// and CanWashTimes are only stored.
			this.CanWashTimes00.Change += new System.EventHandler(action.doChangeWashTime00);
			__button1.Click += new System.EventHandler(action.doAddCardTypeRepairItems);
			// GridServiceLimt reports new rows, cell edit starts and selection-before-change to
			// three separate handlers.
			this.GridServiceLimt.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			this.GridServiceLimt.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			this.GridServiceLimt.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
			// Both selector columns report to OnRepairItemsSelected, so that handler runs for
			// either column.
			__卍GridServiceLimt卍xWSelectorColumn1.SelectorNotify += new System.EventHandler(action.OnRepairItemsSelected);
			__卍GridServiceLimt卍xWSelectorColumn2.SelectorNotify += new System.EventHandler(action.OnRepairItemsSelected);
			// RemindEventGrid uses its own handlers for the same two event kinds as
			// GridServiceLimt, so the two grids are handled apart.
			this.RemindEventGrid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doRemindEventGridCellBeginEdit);
			this.RemindEventGrid.SelectionBeforeChanged += new System.EventHandler(action.doRemindEventGridSelectionBeforeChanged);
			__reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// btnPrint and btnClose get no handler in this method; only these five buttons are
			// wired here.
			this.btnReadVipCard.Click += new System.EventHandler(action.doReadVipCard);
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
			this.btnCardType.Click += new System.EventHandler(action.doCardType);
			this.btnCustom.Click += new System.EventHandler(action.doCustom);
			this.btnOKCharge.Click += new System.EventHandler(action.doOKCharge);
		}
	}
}
