/*
 * Binds the form's audited-list grid to its action: InitializeAction looks the grid up by name,
 * then sends each row double-click on it to the action's doShowAuditingBillPlateAlready handler.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.PersonalHomePage
{
    public class MyAreadyAuditListForm : Form
    {
        public MyAreadyAuditListForm()
        {
        }

        #region Controls Declaring
        internal XWGrid myAuditingGrid;
        #endregion Controls Declaring

        #region Actions Initialize

        protected override void InitializeAction()
        {
            this.myAuditingGrid = this.GetControl<XWGrid>("myAuditingGrid");
            // The explicit cast throws if Action holds another type, and does so before the
            // double-click handler is attached.
            MyAreadyAuditListAction action=(MyAreadyAuditListAction)this.Action;
            this.myAuditingGrid.RowDoubleClick += new System.EventHandler(action.doShowAuditingBillPlateAlready);
        }
        #endregion Actions Initialize
    }
}
