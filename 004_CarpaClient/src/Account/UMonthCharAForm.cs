/*
 * Prepares a chart page. The Chart is kept in a field for UMonthCharAAction, while the radio list
 * and save button are held as locals only long enough to attach their Change and Click events to
 * the action.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Account
{
    /// <summary>
    /// UMonthCharAForm
    /// </summary>
    public class UMonthCharAForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.Chart chart;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            chart = GetControl<Galbenia.Windows.Controls.Chart>("chart");
            Galbenia.Windows.Controls.RadioButtonList cTypeIndex_CNames = GetControl<Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
            Galbenia.Windows.Controls.Button btnSaveAs = GetControl<Galbenia.Windows.Controls.Button>("__button1");
        
            UMonthCharAAction action = (UMonthCharAAction)Action;
            // Each change of the radio selection calls doRadioButtonListChange, the only route
            // shown from that list into the action.
            cTypeIndex_CNames.Change += new System.EventHandler(action.doRadioButtonListChange);
            btnSaveAs.Click += new EventHandler(action.DoSaveAs);
        }
        #endregion
    }
}
