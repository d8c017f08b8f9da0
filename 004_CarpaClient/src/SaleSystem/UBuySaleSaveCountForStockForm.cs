/*
 * Sets up a date-range query page with a selector for UBuySaleSaveCountForStockAction. The date
 * edits, selector and grid are stored in fields, and the single search button, found under the
 * name __button1, calls doStat.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// UBuySaleSaveCountForStockForm
    /// </summary>
    public class UBuySaleSaveCountForStockForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Galbenia.Windows.Controls.Button BtnSearch = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");


            UBuySaleSaveCountForStockAction action = (UBuySaleSaveCountForStockAction)Action;
            // doStat is the only handler attached here; the grid gets no event handlers in this
            // method.
            BtnSearch.Click += new EventHandler(action.doStat);
        }
        #endregion
    }
}
