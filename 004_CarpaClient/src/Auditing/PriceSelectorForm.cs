/*
 * Wires a price selection page to PriceSelectorAction. Three hidden fields and a grid are stored
 * in internal fields the action can read, and both a row double-click and the OK button lead to
 * the same doSEL method.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Auditing
{
    /// <summary>
    /// PriceSelectorForm
    /// </summary>
    public class PriceSelectorForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HiddenField pricetypeid;
        internal Galbenia.Windows.Controls.HiddenField displayname;
        internal Galbenia.Windows.Controls.HiddenField priceobj;
        internal Galbenia.Windows.Controls.XWGrid grid;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            pricetypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("pricetypeid");
            displayname = GetControl<Galbenia.Windows.Controls.HiddenField>("displayname");
            priceobj = GetControl<Galbenia.Windows.Controls.HiddenField>("priceobj");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button btnOk = GetControl<Galbenia.Windows.Controls.Button>("__button1");
        
            PriceSelectorAction action = (PriceSelectorAction)Action;
            // Double-click and OK share doSEL, so a selection goes through one method whichever
            // way it is confirmed.
            grid.RowDoubleClick += new System.EventHandler(action.doSEL);
            btnOk.Click += new System.EventHandler(action.doSEL);
        }
        #endregion
    }
}
