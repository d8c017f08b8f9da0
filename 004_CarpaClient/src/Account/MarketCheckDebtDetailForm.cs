/*
 * Connects a date-range grid page to MarketCheckDebtDetailAction. Controls are looked up by name
 * into fields, then the search button, grid row rendering, row double-click and the bill button
 * are routed to action methods.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// MarketCheckDebtDetailForm
    /// </summary>
    public class MarketCheckDebtDetailForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.Label CurrQty;
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnBill;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            CurrQty = GetControl<Galbenia.Windows.Controls.Label>("CurrQty");
            ifshowred = GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            // The search button is looked up under the layout name __button1 and kept only as a
            // local, because nothing after this method needs it.
            Galbenia.Windows.Controls.Button btnSearch = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnBill = GetControl<Galbenia.Windows.Controls.Button>("btnBill");
        
            MarketCheckDebtDetailAction action = (MarketCheckDebtDetailAction)Action;
            btnSearch.Click += new EventHandler(action.doStat);

            grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // Row double-click and btnBill both call doShowBill, so the two paths stay identical.
            grid.RowDoubleClick += new EventHandler(action.doShowBill);
            btnBill.Click += new EventHandler(action.doShowBill);
            
        }
        #endregion
    }
}
