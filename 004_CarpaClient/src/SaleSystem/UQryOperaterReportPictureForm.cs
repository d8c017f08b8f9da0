/*
 * Looks up the chart and keeps it in a field, then routes the radio button list's Change to
 * doRadioButtonListChange and the button's Click to DoSaveAs on the action. The list and the
 * button stay as locals, because the form needs them only to attach these handlers.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UQryOperaterReportPictureForm
    /// <summary>
    ///  UQryOperaterReportPicture View
    /// </summary>
    public class UQryOperaterReportPictureForm : Form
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
                var __action = (UQryOperaterReportPictureAction)Action;
                __radioButtonList1.Change += __action.doRadioButtonListChange;
                __button1.Click += __action.DoSaveAs;
        }

    }
    #endregion
}
