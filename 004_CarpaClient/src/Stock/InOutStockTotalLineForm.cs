/*
 * Connects this form to InOutStockTotalLineAction. InitializeAction fetches labels, a unit
 * drop-down, the grid, the print controls and four generated buttons by name. It then routes form
 * loading, unit changes, grid row events and the button clicks to the action. Detail display can
 * be reached two ways, a row double-click and the fourth button, and doShowDetail handles both.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Stock
{
    [ActionControlBinder(typeof(InOutStockTotalLineAction))]
    public class InOutStockTotalLineForm : Form
    {
        /// <summary>
        /// The hidden field and the text labels get no handlers here; they are only looked up and
        /// stored.
        /// </summary>
        internal HiddenField showsumInfo;
        internal HPanel HPanel;
        internal TextLabel startTime;
        internal TextLabel endTime;
        internal TextLabel kfullname;
        internal TextLabel SelectPtype;
        internal TextLabel efullname;
        internal TextLabel costHit;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            showsumInfo = GetControl<HiddenField>("showsumInfo");
            HPanel = GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            startTime = GetControl<TextLabel>("startTime");
            endTime = GetControl<TextLabel>("endTime");
            kfullname = GetControl<TextLabel>("kfullname");
            SelectPtype = GetControl<TextLabel>("SelectPtype");
            efullname = GetControl<TextLabel>("efullname");
            costHit = GetControl<TextLabel>("costHit");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");

            // The four buttons are fetched by the generated names __button1 to __button4 and kept
            // as locals; each is used only to attach one click handler.
            Galbenia.Windows.Controls.Button refreshButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button filterButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button configButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button detailButton = GetControl<Galbenia.Windows.Controls.Button>("__button4");

            InOutStockTotalLineAction action = (InOutStockTotalLineAction)this.Action;
            Loading += action.DoFormLoading;
            unit.Change += action.doOnChange;
            grid.RowDoubleClick += action.doShowDetail;
            // RowMouseEnter fires each time the pointer moves onto a row, so doRowMouseEnter runs
            // repeatedly as the user moves across the grid.
            grid.RowMouseEnter += action.doRowMouseEnter;
            refreshButton.Click += action.doGridPagerRefresh;
            filterButton.Click += action.doFilter;
            configButton.Click += action.doConfig;
            detailButton.Click += action.doShowDetail;
        }

        public InOutStockTotalLineForm()
        {
        }
    }
}
