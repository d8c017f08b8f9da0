/*
 * Binds a confirmation form's statement label and two buttons to their named controls, then sends
 * only the Confirm button's click to BackupStatementAction.DoConfirmClick.
 */
using SelneFen.Base;
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class BackupStatementForm : Form {
		
		internal Label Statement;
		
		internal GraspControls.GraspButton Confirm;
		
		internal GraspControls.GraspCancelButton Cancel;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.Statement = this.GetControl<Label>("Statement");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			this.Cancel = this.GetControl<GraspControls.GraspCancelButton>("Cancel");
			// The cast needs the form's Action to be a BackupStatementAction; any other type
			// throws InvalidCastException here, before the click handler is attached.
			BackupStatementAction action = ((BackupStatementAction)(this.Action));
			this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
		}
	}
}
