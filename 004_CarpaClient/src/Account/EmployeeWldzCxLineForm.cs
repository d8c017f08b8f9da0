/*
 * Binds a named-control form to its EmployeeWldzCxLineAction. InitializeAction fetches each
 * control by name into a field, then routes the form's loading event, the grid's row events and
 * two unnamed buttons to handlers on the action.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using SelneFen.Account;

namespace CarpaClient.Account
{
    public class EmployeeWldzCxLineForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            etypeid = this.GetControl<HiddenField>("etypeid");
            repLabel = this.GetControl<Label>("repLabel");
            startdate = this.GetControl<Label>("startdate");
            enddate = this.GetControl<Label>("enddate");
            grid = this.GetControl<XWGrid>("grid");
            printGrid = this.GetControl<ReportAction>("printGrid");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            // The cast requires the form's Action to be an EmployeeWldzCxLineAction, and all the
            // handler wiring below depends on it.
            EmployeeWldzCxLineAction acm = (EmployeeWldzCxLineAction)base.Action;
            this.Loading += new System.EventHandler(acm.doFormLoading);
            // Row double-click and __button2 both go to doShowDetail, so a change to that handler
            // affects both paths.
            grid.RowDoubleClick += new System.EventHandler(acm.doShowDetail);
            grid.RowMouseEnter += acm.doRowMouseEnter;
            __button1.Click += new System.EventHandler(acm.doFilter);
            __button2.Click += new System.EventHandler(acm.doShowDetail);
        }
        internal HiddenField etypeid;
        internal Label repLabel;
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal ReportAction printGrid;
    }
}
