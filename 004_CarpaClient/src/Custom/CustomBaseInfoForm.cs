/*
 * Binds a page title, a grid and two buttons. It then sends the form's closing, a row double-click
 * and the modify button's click to CustomBaseInfoAction.
 */
namespace CarpaClient.Custom {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class CustomBaseInfoForm : Form {
		
		internal Label PageTitle;
		
		internal GraspControls.GraspGrid Grid;
		
		internal GraspControls.GraspButton btnModify;
		
		internal GraspControls.GraspCancelButton Quit;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.PageTitle = this.GetControl<Label>("PageTitle");
			this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
			this.btnModify = this.GetControl<GraspControls.GraspButton>("btnModify");
			this.Quit = this.GetControl<GraspControls.GraspCancelButton>("Quit");
			CustomBaseInfoAction action = ((CustomBaseInfoAction)(this.Action));
			// DoClosing gets CancelEventArgs, so it can set Cancel to stop the form from closing.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoClosing);
			// A row double-click and a btnModify click go to different handlers, DoRowDoubleClick
			// and DoModify.
			this.Grid.RowDoubleClick += new System.EventHandler(action.DoRowDoubleClick);
			this.btnModify.Click += new System.EventHandler(action.DoModify);
		}
	}
}
