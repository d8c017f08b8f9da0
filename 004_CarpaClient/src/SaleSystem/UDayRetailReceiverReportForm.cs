/*
 * Looks up the report grid by its layout name and stores it in the grid field; no control event is
 * subscribed to the action here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UDayRetailReceiverReportForm
    /// <summary>
    ///  UDayRetailReceiverReport View
    /// </summary>
    public class UDayRetailReceiverReportForm : Form
    {
        internal XWGrid grid;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            var __action = (UDayRetailReceiverReportAction)Action;
        }

    }
    #endregion
}
