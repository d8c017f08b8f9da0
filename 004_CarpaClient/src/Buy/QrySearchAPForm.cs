/*
 * Sets up a query page for QrySearchAPAction. The filter controls and the result grid are stored
 * in fields, and two buttons send their clicks to ShowData and DetailBills. Only the two buttons
 * are wired here; the filter controls have no events attached in this method.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy
{
    /// <summary>
    /// QrySearchAPForm
    /// </summary>
    public class QrySearchAPForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        internal Galbenia.Windows.Controls.CheckBox includeYF;
        internal Galbenia.Windows.Controls.XWGrid QrySearchAPGrid;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            BranchGroup = GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Filter = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            includeYF = GetControl<Galbenia.Windows.Controls.CheckBox>("includeYF");
            // btnLook and btnDetailDJ are found only by the layout names __button1 and __button2,
            // and they live as locals because nothing keeps them after wiring.
            Galbenia.Windows.Controls.Button btnLook = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            QrySearchAPGrid = GetControl<Galbenia.Windows.Controls.XWGrid>("QrySearchAPGrid");
            Galbenia.Windows.Controls.Button btnDetailDJ = GetControl<Galbenia.Windows.Controls.Button>("__button2");
        
            QrySearchAPAction action = (QrySearchAPAction)Action;
            btnLook.Click += new System.EventHandler(action.ShowData);
            btnDetailDJ.Click += new System.EventHandler(action.DetailBills);
        }
        #endregion
    }
}
