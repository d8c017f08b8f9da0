/*
 * Binds a detail form's date labels and grid. It routes grid cell rendering to
 * AttendanceCXMXAction.doCellRendering, the first button to LeaveHandle and the second to
 * ManualRegist.
 */
using System;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
namespace CarpaClient.Attendance
{
	public class AttendanceCXMXForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
        {
           this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
           this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
           this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
           Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
           Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
           AttendanceCXMXAction action = (AttendanceCXMXAction)Action;
           // The handler must match EventHandler<DataGridCellRenderingEventArgs>, so changing
           // doCellRendering's parameter types breaks this line at compile time.
           this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            button1.Click += new EventHandler(action.LeaveHandle);
            button2.Click += new EventHandler(action.ManualRegist);
        }
	}
}
