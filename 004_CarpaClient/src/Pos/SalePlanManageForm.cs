/*
 * Form with no page controls and no event wiring. The only step in InitializeAction is the cast of
 * Action to SalePlanManageAction, which throws InvalidCastException for any other action type.
 */
using System;
using Galbenia.Windows.Controls;

using System.IO.IsolatedStorage;

namespace CarpaClient.Pos
{
    /// <summary>
    /// SalePlanManageForm
    /// </summary>
    public class SalePlanManageForm : Form
    {

        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            SalePlanManageAction action = (SalePlanManageAction)Action;
        }
        #endregion
    }
}
