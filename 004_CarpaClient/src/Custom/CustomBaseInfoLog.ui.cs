/*
 * Looks up a grid and a cancel button by key and wires only the form's Loading event, to
 * CustomBaseInfoLogAction.DoFormLoading. The Quit button gets no handler here.
 */
namespace CarpaClient.Custom {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public partial class CustomBaseInfoLogForm : Form {
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspCancelButton Quit;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.Quit = this.GetControl<GraspControls.GraspCancelButton>("Quit");
            // The cast throws InvalidCastException unless the form's Action is a
            // CustomBaseInfoLogAction.
            CarpaClient.Custom.CustomBaseInfoLogAction Action = ((CarpaClient.Custom.CustomBaseInfoLogAction)(this.Action));
            this.Loading += new System.EventHandler(Action.DoFormLoading);
        }
        
        public CustomBaseInfoLogForm() {
        }
    }
}
