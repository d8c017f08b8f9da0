/*
 * Binds the employee flow list and two buttons to a BusinessFlowSelectEAction, where
 * double-clicking the list, the add button and the Deleted button each call their own handler.
 */
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class BusinessFlowSelectEForm : Form
    {
        
        #pragma warning disable 169
    	internal ListBox EmployeeFlow;
        internal GraspButton Deleted;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.EmployeeFlow = this.GetControl<Galbenia.Windows.Controls.ListBox>("EmployeeFlow");
			 // The add button is only a local, so it stays reachable through its Click handler
			 // alone.
			 GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
			this.Deleted = this.GetControl<GraspButton>("Deleted");

            BusinessFlowSelectEAction action = ((BusinessFlowSelectEAction)this.Action);
            this.EmployeeFlow.DoubleClick += action.DoDoubleClick;
			__graspButton1.Click += action.doAddClick;
			this.Deleted.Click += action.doDelClick;
        }
    }
}
