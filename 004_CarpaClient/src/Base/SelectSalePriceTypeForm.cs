/*
 * Connects a searchable price-type list to SelectSalePriceTypeAction. After the controls are
 * stored in fields, a load handler, two search triggers and three ways to confirm are attached.
 * Search runs from Enter in the text box or from the button; confirmation runs from a row
 * double-click, Enter on a grid row or the OK button.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Base
{
    /// <summary>
    /// SelectSalePriceTypeForm
    /// </summary>
    public class SelectSalePriceTypeForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HPanel hpSearch;
        internal Galbenia.Windows.Controls.TextEdit txtSearch;
        internal Galbenia.Windows.Controls.Button btnSearch;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.CheckBox IsPrint;
        internal Galbenia.Windows.Controls.Label labIsPrint;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            hpSearch = GetControl<Galbenia.Windows.Controls.HPanel>("hpSearch");
            txtSearch = GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
            btnSearch = GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            IsPrint = GetControl<Galbenia.Windows.Controls.CheckBox>("IsPrint");
            labIsPrint = GetControl<Galbenia.Windows.Controls.Label>("labIsPrint");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            SelectSalePriceTypeAction action = (SelectSalePriceTypeAction)Action;
            // doOnLoaded is attached to the form's own Loaded event, so it runs when that event is
            // raised rather than on a user action.
            Loaded += new System.EventHandler(action.doOnLoaded);
            // The same doSearch name serves the EnterPress event here and the Click event below,
            // whose argument types differ.
            txtSearch.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doSearch);
            btnSearch.Click += new System.EventHandler(action.doSearch);
            grid.RowDoubleClick += new System.EventHandler(action.doOk);
            // RowEnterPress passes CancelEventArgs to doOk, the same method that handles
            // double-click and OK.
            grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doOk);
            btnOk.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
