/*
 * Builds the form for IndexPageAction. It fills thirty control fields and one local button by
 * name: grids, tab pages, radio lists, alert buttons, a stock selector, a scheduler, a message
 * panel and mail grids. Each control that gets a handler is wired to a method of that action. This
 * class only keeps references in internal fields, where the action and other code in the assembly
 * can reach them. All lookups come before the cast and the wiring, because the handlers attach
 * through the fields those lookups fill.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;

namespace CarpaClient
{
	public class IndexPageForm : Form 	{
		/// <summary>
		/// Several fields, such as leftBlock, tabpay, IncludeQc, overdueGrid, orderGrid and
		/// stockGrid, are only looked up and stored, with no handler in this class.
		/// </summary>
		internal VBlock leftBlock;
		internal PageControl pcmenu;
		internal XWGrid myAuditingGrid;
		internal TabPage tabpay;
		internal RadioButtonList type;
		internal Button btnStop;
		internal Button btnQx;
		internal CheckBox IncludeQc;
		internal XWGrid overdueGrid;
		internal TabPage alermOrder;
		internal RadioButtonList alermType;
		internal NumberEdit alermDay;
		internal Button DelayAlert;
		internal Button CancelAlert;
		internal Button ResetAlert;
		internal XWGrid orderGrid;
		internal TabPage stockAlermTab;
		internal DropDownEdit stockSelect;
		internal RadioButtonList stockAlermType;
		internal XWGrid stockGrid;
		internal Galbenia.Windows.Controls.Scheduler scheduler;
		internal VPanel sendMsgPannel;
		internal TextEdit telList;
		internal MemoEdit msgContext;
		internal VBlock rightBlock;
		internal PageControl pcTitle;
		internal XWGrid oaGrid;
		internal PageControl pcMain;
		internal XWGrid oaMail;
		internal CheckBox isOpenPage;
		protected override void InitializeAction()
		{
			this.leftBlock = base.GetControl<VBlock>("leftBlock");
			this.pcmenu = base.GetControl<PageControl>("pcmenu");
			this.myAuditingGrid = base.GetControl<XWGrid>("myAuditingGrid");
			this.tabpay = base.GetControl<TabPage>("tabpay");
			this.type = base.GetControl<RadioButtonList>("type");
			this.btnStop = base.GetControl<Button>("btnStop");
			this.btnQx = base.GetControl<Button>("btnQx");
			this.IncludeQc = base.GetControl<CheckBox>("IncludeQc");
			this.overdueGrid = base.GetControl<XWGrid>("overdueGrid");
			this.alermOrder = base.GetControl<TabPage>("alermOrder");
			this.alermType = base.GetControl<RadioButtonList>("alermType");
			this.alermDay = base.GetControl<NumberEdit>("alermDay");
			this.DelayAlert = base.GetControl<Button>("DelayAlert");
			this.CancelAlert = base.GetControl<Button>("CancelAlert");
			this.ResetAlert = base.GetControl<Button>("ResetAlert");
			this.orderGrid = base.GetControl<XWGrid>("orderGrid");
			this.stockAlermTab = base.GetControl<TabPage>("stockAlermTab");
			this.stockSelect = base.GetControl<DropDownEdit>("stockSelect");
			this.stockAlermType = base.GetControl<RadioButtonList>("stockAlermType");
			this.stockGrid = base.GetControl<XWGrid>("stockGrid");
			this.scheduler = base.GetControl<Galbenia.Windows.Controls.Scheduler>("scheduler");
			this.sendMsgPannel = base.GetControl<VPanel>("sendMsgPannel");
			this.telList = base.GetControl<TextEdit>("telList");
			this.msgContext = base.GetControl<MemoEdit>("msgContext");
			// The send button has no field. Its only link to the form is the doSendmessage handler
			// attached below, so later code cannot reach it through a field.
			Button sendButton = base.GetControl<Button>("__button1");
			this.rightBlock = base.GetControl<VBlock>("rightBlock");
			this.pcTitle = base.GetControl<PageControl>("pcTitle");
			this.oaGrid = base.GetControl<XWGrid>("oaGrid");
			this.pcMain = base.GetControl<PageControl>("pcMain");
			this.oaMail = base.GetControl<XWGrid>("oaMail");
			this.isOpenPage = base.GetControl<CheckBox>("isOpenPage");
			// If Action is not an IndexPageAction, the cast throws. If Action is null, binding the
			// first handler below fails. So the action must be set before InitializeAction runs.
			var ac = (IndexPageAction)this.Action;
			this.pcmenu.Selected += new EventHandler(ac.DoTabChange);
			this.type.Change += new EventHandler(ac.DoRadioChange);
			this.btnStop.Click += new EventHandler(ac.DoStopClick);
			this.btnQx.Click += new EventHandler(ac.DoClearClick);
			this.alermType.Change += new EventHandler(ac.DoOrderChange);
			// alermDay is wired to EnterPress rather than to a Change handler, so a typed number
			// reaches DoAlermDayEnterPress when the user presses Enter.
			this.alermDay.EnterPress += new EventHandler<EnterPressEventArgs>(ac.DoAlermDayEnterPress);
			// Delay, cancel and reset each get their own handler, so each alert button acts
			// independently.
			this.DelayAlert.Click += new EventHandler(ac.DoDelayAlert);
			this.CancelAlert.Click += new EventHandler(ac.doCancelAlert);
			this.ResetAlert.Click += new EventHandler(ac.doResetAlert);
			this.stockSelect.Change += new EventHandler(ac.DoStockChange);
			this.stockAlermType.Change += new EventHandler(ac.DoStockAlermChange);
			// The scheduler's four events all carry SechedulerEventArgs. The add and delete
			// buttons have their own handlers, a day-label click goes to itemClick, and a click on
			// an existing item goes to doUpdateButtonClick.
			this.scheduler.AddButtonClick += new EventHandler<SechedulerEventArgs>(ac.doAddButtonClick);
			this.scheduler.DeleteButtonClick += new EventHandler<SechedulerEventArgs>(ac.doDelButtonClick);
			this.scheduler.DayLabelClick += new EventHandler<SechedulerEventArgs>(ac.itemClick);
			this.scheduler.ScheduleItemClick += new EventHandler<SechedulerEventArgs>(ac.doUpdateButtonClick);
			sendButton.Click += new EventHandler(ac.doSendmessage);
			// oaGrid and oaMail use separate double-click handlers, so opening a row can behave
			// differently in each grid.
			this.oaGrid.RowDoubleClick += new EventHandler(ac.DoRowDoubleClick);
			this.oaMail.RowDoubleClick += new EventHandler(ac.DoMailRowDoubleClick);
			// This check box is wired through Click, not a change event, so DoClickOpen runs on
			// clicks.
			this.isOpenPage.Click += new EventHandler(ac.DoClickOpen);
		}
	}
}
