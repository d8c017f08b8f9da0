#pragma warning disable 1591

namespace CarpaClient.Attendance {
	public class AttendanceCXInputForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.dtypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("dtypePanel");
			this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var action = (CarpaClient.Attendance.AttendanceCXInputAction)this.Action;
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
		
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal Galbenia.Windows.Controls.Button delectScheme;
		
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal Galbenia.Windows.Controls.DateEdit startdate;
		
		internal Galbenia.Windows.Controls.DateEdit enddate;
		
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		
		internal Galbenia.Windows.Controls.HPanel dtypePanel;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		
		internal Galbenia.Windows.Controls.Button defaultScheme;
	}
}
