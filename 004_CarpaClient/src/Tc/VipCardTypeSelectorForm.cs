/*
 * Binds a selection form's XWGrid, a panel and three buttons. It then sends form loading, a row
 * double-click and the three button clicks to VipCardTypeSelectorAction.
 */
namespace CarpaClient.Tc {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class VipCardTypeSelectorForm : Form {
		
		/// <summary>
		/// Grid is an XWGrid rather than a GraspGrid, but its RowDoubleClick is wired the same way.
		/// </summary>
		internal XWGrid Grid;
		
		internal HPanel BottomLeft;
		
		internal GraspControls.GraspButton Select;
		
		internal GraspControls.GraspButton AllSelect;
		
		internal GraspControls.GraspButton AllCancel;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.Grid = this.GetControl<XWGrid>("Grid");
			this.BottomLeft = this.GetControl<HPanel>("BottomLeft");
			this.Select = this.GetControl<GraspControls.GraspButton>("Select");
			this.AllSelect = this.GetControl<GraspControls.GraspButton>("AllSelect");
			this.AllCancel = this.GetControl<GraspControls.GraspButton>("AllCancel");
			VipCardTypeSelectorAction action = ((VipCardTypeSelectorAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoLoading);
			this.Grid.RowDoubleClick += new System.EventHandler(action.DoRowDoubleClick);
			// Select and a row double-click go to different methods, DoOk and DoRowDoubleClick.
			// AllSelect and AllCancel each have their own handler.
			this.Select.Click += new System.EventHandler(action.DoOk);
			this.AllSelect.Click += new System.EventHandler(action.DoAllSelect);
			this.AllCancel.Click += new System.EventHandler(action.DoAllCancel);
		}
	}
}
