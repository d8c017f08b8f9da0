/*
 * Fetches a grid, a checkbox and two unnamed buttons, and sends form and grid events to an
 * EShopConfigPtypeLoadAction. Loading runs DoLoading. Closing passes a CancelEventArgs to DoClose,
 * which can set Cancel to keep the form open. The grid's SelectionBeforeChanged runs
 * DoSelectionBeforeChanged before the selection moves. The two buttons run DoSelect and DoOk.
 */
using System;

namespace CarpaClient.Other.EShop {
    
    
    public class EShopConfigPtypeLoadForm : Galbenia.Windows.Controls.Form {
        
        internal GraspControls.GraspGrid Grid;
        
        internal Galbenia.Windows.Controls.CheckBox UpDateOnLine;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.UpDateOnLine = this.GetControl<Galbenia.Windows.Controls.CheckBox>("UpDateOnLine");
            // Both buttons are kept only in locals, so the form holds them through their Click
            // subscriptions alone.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton __graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            CarpaClient.Other.EShop.EShopConfigPtypeLoadAction attachedAction = ((CarpaClient.Other.EShop.EShopConfigPtypeLoadAction)(this.Action));
            this.Loading += new System.EventHandler(attachedAction.DoLoading);
            // Closing uses EventHandler<CancelEventArgs>, so DoClose needs the two-argument shape
            // with CancelEventArgs.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(attachedAction.DoClose);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(attachedAction.DoSelectionBeforeChanged);
            __graspButton1.Click += new System.EventHandler(attachedAction.DoSelect);
            __graspButton2.Click += new System.EventHandler(attachedAction.DoOk);
        }
    }
}
