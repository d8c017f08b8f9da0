using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Attendance
{	
	public class AttendanceCXForm: Form
	{
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.TextLabel stype;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		protected override void InitializeAction() {
			this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			AttendanceCXAction action = ((AttendanceCXAction)(base.Action));
			grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			__button1.Click += new System.EventHandler(action.doGridPagerRefresh);
			__button2.Click += new System.EventHandler(action.doShowDetail);
		}
	}
}
