/*
 * Sets up the online shop order download detail form. Filter inputs (date type, date/time range,
 * shop, order type, filter type, name, order number) and an upload-count checkbox feed the
 * controls stored in fields. Two grids show results. Filter changes, the download button, the
 * order grid's editing and three of its columns, and the previous/next and two anonymous buttons
 * are all routed to EshopOrderBillDownloadDetailAction. The grid columns and anonymous buttons
 * exist only as locals, so their handlers are their only links after setup.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.ShopExchange
{
    public class EshopOrderBillDownloadDetailForm:Form
    {
        internal DropDownEdit datetype;
        internal DateEdit startdate;
        internal TimeEdit starttime;
        internal DateEdit enddate;
        internal TimeEdit endtime;
        internal CheckBox uploadcount;
        internal DropDownEdit Eshop;
        internal DropDownEdit OrderType;
        internal DropDownEdit FilterType;
        internal TextEdit pname;
        internal TextEdit orderno;
        /// <summary>
        /// up1 and up2 are hidden fields with no handlers; they are only stored here.
        /// </summary>
        internal HiddenField up1;
        internal HiddenField up2;
        internal XWGrid grid;
        internal XWGrid gridFreight;
        internal Button btnPre;
        internal Button btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.datetype = this.GetControl<DropDownEdit>("datetype");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.starttime = this.GetControl<TimeEdit>("starttime");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.endtime = this.GetControl<TimeEdit>("endtime");
            this.uploadcount = this.GetControl<CheckBox>("uploadcount");
            this.Eshop = this.GetControl<DropDownEdit>("Eshop");
            this.OrderType = this.GetControl<DropDownEdit>("OrderType");
            this.FilterType = this.GetControl<DropDownEdit>("FilterType");
            this.pname = this.GetControl<TextEdit>("pname");
            this.orderno = this.GetControl<TextEdit>("orderno");
            // __button1 is fetched among the filter controls and wired to DoDownLoad below.
            Button button1 = this.GetControl<Button>("__button1");
            this.up1 = this.GetControl<HiddenField>("up1");
            this.up2 = this.GetControl<HiddenField>("up2");
            this.grid = this.GetControl<XWGrid>("grid");
            // The column keys embed the grid's name "grid"; gridFreight gets no column lookups or
            // handlers.
            MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            XWSelectorColumn xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWSelectorColumn xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            this.gridFreight = this.GetControl<XWGrid>("gridFreight");
            this.btnPre = this.GetControl<Button>("btnPre");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            this.btnNext = this.GetControl<Button>("btnNext");
            EshopOrderBillDownloadDetailAction action = (EshopOrderBillDownloadDetailAction)this.Action;

            // Each filter dropdown or checkbox has its own change handler. OrderType goes to
            // onDisable and FilterType to FilterTypeChange.
            this.datetype.Change += new EventHandler(action.doDateTypeChange);
            this.uploadcount.Change += new EventHandler(action.doUploadVisible);
            this.OrderType.Change += new EventHandler(action.onDisable);
            this.FilterType.Change += new EventHandler(action.FilterTypeChange);
            button1.Click += new EventHandler(action.DoDownLoad);
            // CellBeginEdit runs EnableSelector before a cell enters edit mode, receiving
            // DataGridCellBeginEditEventArgs.
            this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.EnableSelector);
            // The multi-select column reports ticks through SelectChange with
            // ColumnChangeEventArgs.
            multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.SelectChange);
            // xWSelectorColumn1 has two handlers: SelectorSelected fires on a selector pick, and
            // Change goes to rowdelete.
            xWSelectorColumn1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.SelectorSelected);
            xWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.rowdelete);
            // Changes in xWSelectorColumn2 go to getCount.
            xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.getCount);
            // btnPre and btnNext are kept as fields and wired to doPre and doNext. The two
            // anonymous buttons between them go to DoMakeLocalOrder and ItemConfigure.
            this.btnPre.Click += new EventHandler(action.doPre);
            button2.Click += new EventHandler(action.DoMakeLocalOrder);
            button3.Click += new EventHandler(action.ItemConfigure);
            this.btnNext.Click += new EventHandler(action.doNext);
        }
    }
}
