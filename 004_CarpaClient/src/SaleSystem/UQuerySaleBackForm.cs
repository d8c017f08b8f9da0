/*
 * Binds a query page to UQuerySaleBackAction. Two date edits, two selectors, the grid and btnMx
 * are stored in fields. The search button, found as __button1, calls doStat, and btnMx calls
 * doShowMx.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// UQuerySaleBackForm
    /// </summary>
    public class UQuerySaleBackForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnMx;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            // The search button is a local, because only its Click subscription is needed after
            // this method.
            Galbenia.Windows.Controls.Button btnSearch = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnMx = GetControl<Galbenia.Windows.Controls.Button>("btnMx");

            UQuerySaleBackAction action = (UQuerySaleBackAction)Action;
            btnSearch.Click += new EventHandler(action.doStat);
            // No grid double-click is wired here, so in this method doShowMx is reached only
            // through btnMx.
            btnMx.Click += new EventHandler(action.doShowMx);

        }
        #endregion
    }
}
