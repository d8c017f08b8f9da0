/*
 * Looks up a label, a grid and a report action by name and subscribes the
 * j_StockDistributeBaseAction's doLoading to the form's Loading event, the only handler this form
 * wires.
 */
namespace CarpaClient.Common
{
    using System;
    using Galbenia.Windows.Controls;

    #region j_StockDistributeBaseForm
    public class j_StockDistributeBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label stocklb;

        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// printAction is stored in a field but gets no subscription here, so any use of it goes
        /// through this field.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction printAction;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.stocklb = this.GetControl<Galbenia.Windows.Controls.Label>("stocklb");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printAction = this.GetControl<Galbenia.Windows.Controls.ReportAction>("printAction");

            CarpaClient.Common.j_StockDistributeBaseAction thisAction = ((CarpaClient.Common.j_StockDistributeBaseAction)(this.Action));
            this.Loading += new System.EventHandler(thisAction.doLoading);
        }

        public j_StockDistributeBaseForm()
        {
        }
    }
    #endregion
}
