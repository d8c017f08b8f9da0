/*
 * Hooks a settings grid to BillPrintNumConfigAction. A row double-click calls doDouble, and edits
 * in any of the four fetched columns (a check box column, a number column and two text columns)
 * all call doCheck. The columns are held as locals, because only their Change events are needed
 * after setup.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.BillCodeSet
{
    /// <summary>
    /// BillPrintNumConfigForm
    /// </summary>
    public class BillPrintNumConfigForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.XWGrid xwgrid;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            xwgrid = GetControl<Galbenia.Windows.Controls.XWGrid>("xwgrid");
            // Each column is fetched under a name that includes the grid name xwgrid between 卍
            // marks, so these strings must match the layout.
            Galbenia.Windows.Controls.CheckBoxColumn grd_cIsAutoAudit = GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍xwgrid卍checkBoxColumn1");
            Galbenia.Windows.Controls.NumberColumn grd_iNum = GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍xwgrid卍numberColumn1");
            Galbenia.Windows.Controls.TextColumn textColumn4 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍xwgrid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn textColumn6 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍xwgrid卍textColumn2");
        
            BillPrintNumConfigAction action = (BillPrintNumConfigAction)Action;
            xwgrid.RowDoubleClick += new System.EventHandler(action.doDouble);
            // doCheck receives ColumnChangeEventArgs from every column, so one method handles
            // check box, number and text edits alike.
            grd_cIsAutoAudit.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheck);
            grd_iNum.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheck);
            textColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheck);
            textColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheck);
        }
        #endregion
    }
}
