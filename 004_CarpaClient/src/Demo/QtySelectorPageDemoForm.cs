/*
 * Sets up a demo quantity page for QtySelectorPageDemoAction. A hidden field, a unit radio list, a
 * label and a plain DataGrid are stored in fields. A unit change, an edit in one number column and
 * a button click are each routed to the action.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Demo
{
    /// <summary>
    /// QtySelectorPageDemoForm
    /// </summary>
    public class QtySelectorPageDemoForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HiddenField XChangeData;
        internal Galbenia.Windows.Controls.RadioButtonList rblUnit;
        internal Galbenia.Windows.Controls.Label lblUnit;
        internal Galbenia.Windows.Controls.DataGrid grid;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            XChangeData = GetControl<Galbenia.Windows.Controls.HiddenField>("XChangeData");
            rblUnit = GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblUnit");
            lblUnit = GetControl<Galbenia.Windows.Controls.Label>("lblUnit");
            grid = GetControl<Galbenia.Windows.Controls.DataGrid>("grid");
            // The number column is fetched by a name that embeds grid between 卍 marks, and it is
            // kept as a local because only its Change event is used.
            Galbenia.Windows.Controls.NumberColumn grid_OLD_Qty = GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍grid卍numberColumn1");
            Galbenia.Windows.Controls.Button btnDataShow = GetControl<Galbenia.Windows.Controls.Button>("__button1");

            QtySelectorPageDemoAction action = (QtySelectorPageDemoAction)Action;
            rblUnit.Change += new System.EventHandler(action.DoUnitChange);
            // Only this column reports edits to DoColumnChange; no other column of the grid gets a
            // handler here.
            grid_OLD_Qty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoColumnChange);
            btnDataShow.Click += new System.EventHandler(action.DoShowData);
        }
        #endregion
    }
}
