namespace CarpaClient.Attendance {
	using System;
	using Carpa.Silverlight.Framework;
	using Galbenia.Windows.Controls;
	using System.Windows.Controls;
	using System.Windows;
	
	public partial class AttendanceRegistForm 
	{ 
		internal Galbenia.Windows.Controls.Label labletitle;
		internal Galbenia.Windows.Controls.TimeEdit registstarttime;
		internal Galbenia.Windows.Controls.TimeEdit registendtime;
		internal Galbenia.Windows.Controls.DropDownEdit LeaveReason;
		internal Galbenia.Windows.Controls.MemoEdit registreason;
		internal Galbenia.Windows.Controls.Button btnOk;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		
		protected override void InitializeAction() {
			this.labletitle = GetControl<Galbenia.Windows.Controls.Label>("labletitle");
			this.registstarttime = GetControl<Galbenia.Windows.Controls.TimeEdit>("registstarttime");
			this.registendtime = GetControl<Galbenia.Windows.Controls.TimeEdit>("registendtime");
			this.LeaveReason = GetControl<Galbenia.Windows.Controls.DropDownEdit>("LeaveReason");
			this.registreason = GetControl<Galbenia.Windows.Controls.MemoEdit>("registreason");
			this.btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			AttendanceRegistAction action = ((AttendanceRegistAction)(this.Action));
			this.btnOk.Click += action.doConfirm;
		}
	}
}
