/*
 * Sets up a small option dialog, keeping the SelectedMode radio list in a field for
 * QryDataOptionRBAction to read and sending the OK button's clicks to doOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Account
{
    /// <summary>
    /// QryDataOptionRBForm
    /// </summary>
    public class QryDataOptionRBForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.RadioButtonList SelectedMode;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            SelectedMode = GetControl<Galbenia.Windows.Controls.RadioButtonList>("SelectedMode");
            Galbenia.Windows.Controls.Button btnOk = GetControl<Galbenia.Windows.Controls.Button>("__button1");
        
            // The cast requires this form's Action to be a QryDataOptionRBAction; any other type
            // throws InvalidCastException.
            QryDataOptionRBAction action = (QryDataOptionRBAction)Action;
            btnOk.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
