/*
 * Wires a selection form made of a heading label, a grid and a Select button, each fetched by its
 * name. Only the button's click is handled, by UnionQuerySelectAction.DoSelectClick.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class UnionQuerySelectForm : Form {
		
		internal Label HeadName;
		
		internal GraspControls.GraspGrid Grid;
		
		internal GraspControls.GraspButton Select;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.HeadName = this.GetControl<Label>("HeadName");
			this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
			this.Select = this.GetControl<GraspControls.GraspButton>("Select");
			UnionQuerySelectAction action = ((UnionQuerySelectAction)(this.Action));
			this.Select.Click += new System.EventHandler(action.DoSelectClick);
		}
	}
}
