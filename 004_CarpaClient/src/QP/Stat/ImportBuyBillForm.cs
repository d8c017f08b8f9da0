/*
 * Wires a buy-bill import dialog to ImportBuyBillAction. InitializeAction looks up hidden fields,
 * filter editors (type selectors, employee, a date range, bill type, state and two more
 * selectors), a query button, two grids with their multi-select columns, a serial column and
 * panel, and two plain buttons. Loaded starts the action. Changes to billtype and Denominated, and
 * the query button, go to their own action methods. Each grid's data binding and checkbox column
 * report back to the action. Moving the selection in grid2 calls doLoadSerial, and the two plain
 * buttons call CheckOrigBill and doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
	public class ImportBuyBillForm : Galbenia.Windows.Controls.Form
	{
        /// <summary>
        /// The hidden fields are only looked up and stored by this class; no handler here touches
        /// them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField SelectedItems;
        internal Galbenia.Windows.Controls.HiddenField SelectedItems1;
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField Pc;
        internal Galbenia.Windows.Controls.HiddenField gridtype;
        internal Galbenia.Windows.Controls.HiddenField sfullname;
        internal Galbenia.Windows.Controls.HiddenField kfullname;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.DropDownEdit billtype;
        internal Galbenia.Windows.Controls.DropDownEdit citestate;
        internal Galbenia.Windows.Controls.XWSelectorEdit BSelector;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.XWGrid grid1;
        internal Galbenia.Windows.Controls.XWGrid grid2;
        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            SelectedItems = GetControl<Galbenia.Windows.Controls.HiddenField>("SelectedItems");
            SelectedItems1 = GetControl<Galbenia.Windows.Controls.HiddenField>("SelectedItems1");
            BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            Pc = GetControl<Galbenia.Windows.Controls.HiddenField>("Pc");
            gridtype = GetControl<Galbenia.Windows.Controls.HiddenField>("gridtype");
            sfullname = GetControl<Galbenia.Windows.Controls.HiddenField>("sfullname");
            kfullname = GetControl<Galbenia.Windows.Controls.HiddenField>("kfullname");
            UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            ktypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            billtype = GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
            citestate = GetControl<Galbenia.Windows.Controls.DropDownEdit>("citestate");
            BSelector = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BSelector");
            Denominated = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            btnQuery = GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            grid1 = GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            // Grid columns are fetched by keys that name their owning grid, so grid1 and grid2
            // each have a multiSelectColumn1 and the two are told apart only by that key.
            Galbenia.Windows.Controls.MultiSelectColumn grid1SelectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid1卍multiSelectColumn1");
            grid2 = GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
            Galbenia.Windows.Controls.MultiSelectColumn grid2SelectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
            // The serial column's GetDisplayText goes to doGetSNDisplayText, which receives
            // ColumnGetDisplayTextEventArgs for the text shown in that column.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid2卍xWSelectorColumn1");
            SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            Galbenia.Windows.Controls.Button checkOrigBillButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException for any other action type, before any of the
            // handlers below exists.
            ImportBuyBillAction action = (ImportBuyBillAction)Action;
            this.Loaded += new EventHandler(action.doLoaded);
            this.billtype.Change += new EventHandler(action.doChangeBilltype);
            this.Denominated.Change += new EventHandler(action.doBtypeChange);
            // Pressing btnQuery calls doTypeChange; no querying is done in this class itself.
            this.btnQuery.Click += new EventHandler(action.doTypeChange);

            // Both grids share doAfterDataBind, so that one method runs after either grid binds
            // and has to serve both.
            this.grid1.AfterDataBind += new EventHandler(action.doAfterDataBind);

            // The two checkbox columns use different handlers: grid1's goes to doCheckBoxIndex and
            // grid2's goes to doCheckBox.
            grid1SelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckBoxIndex);

            // Each selection change in grid2 calls doLoadSerial, so serial loading follows grid2's
            // current row.
            this.grid2.SelectionChanged += new EventHandler(action.doLoadSerial);
            this.grid2.AfterDataBind += new EventHandler(action.doAfterDataBind);
            grid2SelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
            serialColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // CheckOrigBill and doConfirm are attached to buttons held only in locals under the
            // generated names __button1 and __button2.
            checkOrigBillButton.Click += new EventHandler(action.CheckOrigBill);
            confirmButton.Click += new EventHandler(action.doConfirm);

        }
	}
}
