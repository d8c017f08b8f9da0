/*
 * Sets up a selection dialog for SelectAssistTypeAction. Two hidden fields, the grid and the OK
 * button are stored in fields, and both a row double-click and the OK button call doOk, so either
 * one confirms the choice through one method.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Base
{
    /// <summary>
    /// SelectAssistTypeForm
    /// </summary>
    public class SelectAssistTypeForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HiddenField attributeid;
        internal Galbenia.Windows.Controls.HiddenField username;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            attributeid = GetControl<Galbenia.Windows.Controls.HiddenField>("attributeid");
            username = GetControl<Galbenia.Windows.Controls.HiddenField>("username");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            SelectAssistTypeAction action = (SelectAssistTypeAction)Action;
            // RowDoubleClick and btnOk.Click are both plain EventHandler events, which is why one
            // doOk method can serve both.
            grid.RowDoubleClick += new System.EventHandler(action.doOk);
            btnOk.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
