/*
 * Looks up the chart and keeps it in a field, then passes the radio button list's Change to
 * doRadioButtonListChange and the button's Click to DoSaveAs on the action. Both of these controls
 * stay as locals, because only their events are used.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region USaleDistributepictureForm
    /// <summary>
    ///  销售分布图 View
    /// </summary>
    public class USaleDistributepictureForm : Form
    {
        internal Chart chart;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.chart = GetControl<Chart>("chart");
			RadioButtonList __radioButtonList1 = GetControl<RadioButtonList>("__radioButtonList1"); 
			Button __button1 = GetControl<Button>("__button1"); 
                var __action = (USaleDistributepictureAction)Action;
                __radioButtonList1.Change += __action.doRadioButtonListChange;
                __button1.Click += __action.DoSaveAs;
        }

    }
    #endregion
}
