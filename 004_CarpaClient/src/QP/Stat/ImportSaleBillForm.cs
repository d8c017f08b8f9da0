/*
 * Builds the form for ImportSaleBillAction. It fetches nine hidden fields, filter editors, two
 * grids and a serial panel by name. It also fetches two grid select columns, a selector column and
 * two buttons named __button1 and __button2, which it keeps as locals. Events then go to the
 * action: form loading, changes to the bill type and Denominated, the query button, grid binding,
 * grid2 selection, check-box changes, display text for a column, checking the original bill, and
 * confirming. The hidden fields are stored without handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;

namespace CarpaClient.QP.Stat
{
	public class ImportSaleBillForm : Form 	{
		internal HiddenField SelectedItems;
		internal HiddenField SelectedItems1;
		internal HiddenField BillType;
		internal HiddenField BillNumberId;
		internal HiddenField Pc;
		internal HiddenField gridtype;
		internal HiddenField sfullname;
		internal HiddenField kfullname;
		internal HiddenField UserConfig;
		internal XWSelectorEdit stypeFullName;
		internal XWSelectorEdit ktypeFullName;
		/// <summary>
		/// The date, employee, area and other filter editors get no handler in this class. Here a
		/// query is started through btnQuery, whose click runs doTypeChange.
		/// </summary>
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal XWSelectorEdit Employee;
		internal DropDownEdit billtype;
		internal DropDownEdit citestate;
		internal XWSelectorEdit areatypeid;
		internal DropDownEdit SelfService;
		internal XWSelectorEdit BSelector;
		internal XWSelectorEdit Denominated;
		internal Button btnQuery;
		internal XWGrid grid1;
		internal XWGrid grid2;
		internal ExpandablePageControl SerialPanel;
		internal Run SerialPanelRun;
		protected override void InitializeAction()
		{
			this.SelectedItems = base.GetControl<HiddenField>("SelectedItems");
			this.SelectedItems1 = base.GetControl<HiddenField>("SelectedItems1");
			this.BillType = base.GetControl<HiddenField>("BillType");
			this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
			this.Pc = base.GetControl<HiddenField>("Pc");
			this.gridtype = base.GetControl<HiddenField>("gridtype");
			this.sfullname = base.GetControl<HiddenField>("sfullname");
			this.kfullname = base.GetControl<HiddenField>("kfullname");
			this.UserConfig = base.GetControl<HiddenField>("UserConfig");
			this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
			this.ktypeFullName = base.GetControl<XWSelectorEdit>("ktypeFullName");
			this.startdate = base.GetControl<DateEdit>("startdate");
			this.enddate = base.GetControl<DateEdit>("enddate");
			this.Employee = base.GetControl<XWSelectorEdit>("Employee");
			this.billtype = base.GetControl<DropDownEdit>("billtype");
			this.citestate = base.GetControl<DropDownEdit>("citestate");
			this.areatypeid = base.GetControl<XWSelectorEdit>("areatypeid");
			this.SelfService = base.GetControl<DropDownEdit>("SelfService");
			this.BSelector = base.GetControl<XWSelectorEdit>("BSelector");
			this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
			this.btnQuery = base.GetControl<Button>("btnQuery");
			this.grid1 = base.GetControl<XWGrid>("grid1");
			// Grid columns are fetched as separate controls by their full key and kept only as
			// locals. They are used here only to attach Change or GetDisplayText handlers.
			MultiSelectColumn grid1SelectColumn = base.GetControl<MultiSelectColumn>("__卍grid1卍multiSelectColumn1");
			this.grid2 = base.GetControl<XWGrid>("grid2");
			MultiSelectColumn grid2SelectColumn = base.GetControl<MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
			XWSelectorColumn serialColumn = base.GetControl<XWSelectorColumn>("__卍grid2卍xWSelectorColumn1");
			this.SerialPanel = base.GetControl<ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = base.GetControl<Run>("SerialPanelRun");
			Button checkButton = base.GetControl<Button>("__button1");
			Button confirmButton = base.GetControl<Button>("__button2");
			var ac = (ImportSaleBillAction)this.Action;
			// Loaded is hooked inside InitializeAction, so doLoaded runs only if this method has
			// finished before the form raises Loaded.
			this.Loaded += new EventHandler(ac.doLoaded);
			this.billtype.Change += new EventHandler(ac.doChangeBilltype);
			this.Denominated.Change += new EventHandler(ac.doBtypeChange);
			this.btnQuery.Click += new EventHandler(ac.doTypeChange);
			// grid1 reports finished binding to doAfterDataBind, and its select column reports
			// check changes to doCheckBoxIndex. grid2 pairs its own select column with doCheckBox
			// instead.
			this.grid1.AfterDataBind += new EventHandler(ac.doAfterDataBind);
			grid1SelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(ac.doCheckBoxIndex);
			// Every selection change in grid2 calls doLoadSerial.
			this.grid2.SelectionChanged += new EventHandler(ac.doLoadSerial);
			grid2SelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(ac.doCheckBox);
			// doGetSNDisplayText receives a ColumnGetDisplayTextEventArgs for the selector column
			// of grid2 each time that column asks for display text.
			serialColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(ac.doGetSNDisplayText);
			// The two unnamed buttons can be reached only through these handlers: __button1 runs
			// CheckOrigBill and __button2 runs doConfirm.
			checkButton.Click += new EventHandler(ac.CheckOrigBill);
			confirmButton.Click += new EventHandler(ac.doConfirm);
		}
	}
}
