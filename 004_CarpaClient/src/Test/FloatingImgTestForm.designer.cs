namespace CarpaClient.Test {
	public class FloatingImgTestForm : global::Galbenia.Windows.Controls.Form {
		internal global::CarpaClient.Controls.MarkerControl markercontrol;
		
		internal global::Galbenia.Windows.Controls.Button ceshi;
		
		internal global::CarpaClient.Controls.FloatingImgControl floatname;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.markercontrol = base.GetControl<global::CarpaClient.Controls.MarkerControl>("markercontrol");
			this.ceshi = base.GetControl<global::Galbenia.Windows.Controls.Button>("ceshi");
			this.floatname = base.GetControl<global::CarpaClient.Controls.FloatingImgControl>("floatname");
			CarpaClient.Test.FloatingImgTestAction action = ((CarpaClient.Test.FloatingImgTestAction)(this.Action));
		}
	}
}
