/*
 * Ties a form to VipStoredMoneyStatisticsInputAction through ActionContainer. InitializeAction
 * only casts Action to that type. It fetches no controls and attaches no handlers, so the form
 * keeps no control fields.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.Nvip
{
    /// <summary>
    /// Description for VipStoredMoneyStatisticsInputForm
    /// </summary>
    [ActionContainer(typeof(VipStoredMoneyStatisticsInputAction))]
    public class VipStoredMoneyStatisticsInputForm : Form
    {
        public VipStoredMoneyStatisticsInputForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            var action = ((VipStoredMoneyStatisticsInputAction)(Action));
        }
        #endregion
    }
}
