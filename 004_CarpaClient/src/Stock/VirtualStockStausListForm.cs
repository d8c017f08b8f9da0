/*
 * Binds a list form's grid, filter, sort and command controls to fields and routes their events to
 * VirtualStockStausListAction. InitializeAction fetches twenty-five field controls, plus five
 * buttons and three menu items that live only in locals. It then casts the form's Action and
 * attaches one handler per event source. The grid raises three kinds of events here, and every
 * click, from a button or a menu item, goes to a handler of its own.
 */
namespace CarpaClient.Stock
{
    using System;
    using SelneFen.Stock;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;


	public class VirtualStockStausListForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The five hidden fields receive no event handler in this method. They are only stored for
		/// other code to read.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField ktypeid;
		internal global::Galbenia.Windows.Controls.HiddenField showptypeinfo;
		internal global::Galbenia.Windows.Controls.HiddenField ktypename;
		internal global::Galbenia.Windows.Controls.HiddenField ktypename1;
		internal global::Galbenia.Windows.Controls.HiddenField stypeid;
		internal global::Galbenia.Windows.Controls.Label TitleLabel;
		internal global::Galbenia.Windows.Controls.TextLabel strhint;
		internal global::Galbenia.Windows.Controls.TextLabel pty;
		/// <summary>
		/// unit is the only input control with a Change handler, doonchange. All other events wired
		/// here come from the grid, buttons and menu items.
		/// </summary>
		internal global::Galbenia.Windows.Controls.DropDownEdit unit;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal global::Galbenia.Windows.Controls.ReportAction ReportAction;
		internal global::Galbenia.Windows.Controls.HSpacer printPannel;
		internal global::Galbenia.Windows.Controls.Button Selbtn;
		/// <summary>
		/// btnPre and btnNext use the XWPrevLayerButton and XWNextLayerButton types and get no
		/// handler in this method, unlike the plain Button fields.
		/// </summary>
		internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal global::Galbenia.Windows.Controls.Button btnHiddenZero;
		internal global::Galbenia.Windows.Controls.Button btnFullName;
		internal global::Galbenia.Windows.Controls.Button btnUserCode;
		internal global::Galbenia.Windows.Controls.Button BtnSeExpress;
		internal global::Galbenia.Windows.Controls.Button BtnShowUnit;
		internal global::Galbenia.Windows.Controls.Button BtnRecountDraftQty;
		internal global::Galbenia.Windows.Controls.Button BtnRecountOrderQty;
		/// <summary>
		/// BillAssistant and pmDropDown are kept as fields but get no handler. The three menu items
		/// are fetched separately as locals, and each gets its own click handler.
		/// </summary>
		internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;

		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.ktypeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ktypeid");
			this.showptypeinfo = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("showptypeinfo");
			this.ktypename = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ktypename");
			this.ktypename1 = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ktypename1");
			this.stypeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("stypeid");
			this.TitleLabel = base.GetControl<global::Galbenia.Windows.Controls.Label>("TitleLabel");
			this.strhint = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("strhint");
			this.pty = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("pty");
			this.unit = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("unit");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.ReportAction = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("ReportAction");
			this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.Selbtn = base.GetControl<global::Galbenia.Windows.Controls.Button>("Selbtn");
			this.btnPre = base.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnHiddenZero = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnHiddenZero");
			this.btnFullName = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnFullName");
			this.btnUserCode = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnUserCode");
			// __button1 to __button5 are kept only as locals and are told apart solely by their
			// key strings. The key therefore decides which handler each button gets, e.g.
			// "__button2" runs doDistribute.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			this.BtnSeExpress = base.GetControl<global::Galbenia.Windows.Controls.Button>("BtnSeExpress");
			this.BtnShowUnit = base.GetControl<global::Galbenia.Windows.Controls.Button>("BtnShowUnit");
			global::Galbenia.Windows.Controls.Button __button4 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			global::Galbenia.Windows.Controls.Button __button5 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button5");
			this.BtnRecountDraftQty = base.GetControl<global::Galbenia.Windows.Controls.Button>("BtnRecountDraftQty");
			this.BtnRecountOrderQty = base.GetControl<global::Galbenia.Windows.Controls.Button>("BtnRecountOrderQty");
			this.BillAssistant = base.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = base.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			global::Galbenia.Windows.Controls.MenuItem __menuItem1 = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("__menuItem1");
			global::Galbenia.Windows.Controls.MenuItem __menuItem2 = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("__menuItem2");
			global::Galbenia.Windows.Controls.MenuItem __menuItem3 = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("__menuItem3");
			// The cast throws InvalidCastException unless Action is a VirtualStockStausListAction.
			// None of the lookups above depends on it, but every subscription below uses act.
			VirtualStockStausListAction act = (VirtualStockStausListAction)base.Action;
			this.Loading += act.DoFormLoading;
			unit.Change += act.doonchange;
			// Grid double-clicks reach doShowDetail only through NonNextLayerDoubleClick.
			// grid.RowDoubleClick is not subscribed on this form.
			grid.NonNextLayerDoubleClick += act.doShowDetail;
			grid.RowMouseEnter += act.RowMouseEnter;
			grid.AfterDataBind += act.doAfterDataBind;
			Selbtn.Click += act.DoSelect;
			btnHiddenZero.Click += act.doHiddenZeroQty;
			btnFullName.Click += act.doSortByFullName;
			btnUserCode.Click += act.doSortByUserCode;
			__button1.Click += act.doShowLine;
			__button2.Click += act.doDistribute;
			__button3.Click += act.doSelectStock;
			BtnSeExpress.Click += act.doSetExpress;
			BtnShowUnit.Click += act.doShowUnit;
			__button4.Click += act.doDetail;
			__button5.Click += act.doSaleQtySet;
			// The two recount buttons are separate controls with separate handlers,
			// RecountDraftQty and RecountOrderQty.
			BtnRecountDraftQty.Click += act.RecountDraftQty;
			BtnRecountOrderQty.Click += act.RecountOrderQty;
			// Each menu item is reached only through its key: __menuItem1, __menuItem2 and
			// __menuItem3 run doPtypeQuery, doItemsQuery and doShowExplain.
			__menuItem1.Click += act.doPtypeQuery;
			__menuItem2.Click += act.doItemsQuery;
			__menuItem3.Click += act.doShowExplain;
		}
	}
}
