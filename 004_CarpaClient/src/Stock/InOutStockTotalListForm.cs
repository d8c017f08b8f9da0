/*
 * Binds two hidden fields, six text labels, a unit drop-down, the grid, and print and layer
 * buttons to internal fields, and fetches four more buttons into locals. DoFormLoading is attached
 * to the form's Loading event and onChangeSelected to the unit drop-down's Change. The grid's row
 * mouse-enter and NonNextLayerDoubleClick events go to doRowMouseEnter and doShowDetail. The four
 * local buttons run the pager refresh, query, config and detail handlers, all on the form's
 * InOutStockTotalListAction.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
    public class InOutStockTotalListForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField showptypeinfo;
        internal Galbenia.Windows.Controls.HiddenField showsumInfo;
        internal Galbenia.Windows.Controls.TextLabel startTime;
        internal Galbenia.Windows.Controls.TextLabel endTime;
        internal Galbenia.Windows.Controls.TextLabel kfullname;
        internal Galbenia.Windows.Controls.TextLabel SelectPtype;
        internal Galbenia.Windows.Controls.TextLabel efullname;
        internal Galbenia.Windows.Controls.TextLabel costHint;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        /// <summary>
        /// btnPre and btnNext, like btnPrint, get no handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            showptypeinfo = GetControl<Galbenia.Windows.Controls.HiddenField>("showptypeinfo");
            showsumInfo = GetControl<Galbenia.Windows.Controls.HiddenField>("showsumInfo");
            startTime = GetControl<Galbenia.Windows.Controls.TextLabel>("startTime");
            endTime = GetControl<Galbenia.Windows.Controls.TextLabel>("endTime");
            kfullname = GetControl<Galbenia.Windows.Controls.TextLabel>("kfullname");
            SelectPtype = GetControl<Galbenia.Windows.Controls.TextLabel>("SelectPtype");
            efullname = GetControl<Galbenia.Windows.Controls.TextLabel>("efullname");
            costHint = GetControl<Galbenia.Windows.Controls.TextLabel>("costHint");
            unit = GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = GetControl<Galbenia.Windows.Controls.Button>("__button4");
            CarpaClient.Stock.InOutStockTotalListAction __action = (CarpaClient.Stock.InOutStockTotalListAction)Action;
            // DoFormLoading is hooked to the form's Loading event rather than a control, so the
            // form loading triggers it, not user input.
            this.Loading += __action.DoFormLoading;
            // unit is the only edit control given a handler; the text labels and hidden fields are
            // only stored.
            unit.Change += __action.onChangeSelected;
            grid.RowMouseEnter += __action.doRowMouseEnter;
            // The grid event used here is NonNextLayerDoubleClick, not RowDoubleClick; it and
            // __button4 both call doShowDetail, so the two paths share that handler.
            grid.NonNextLayerDoubleClick += __action.doShowDetail;
            __button1.Click += __action.doGridPagerRefresh;
            __button2.Click += __action.doQuery;
            __button3.Click += __action.doConfig;
            __button4.Click += __action.doShowDetail;
        }
    }
}
