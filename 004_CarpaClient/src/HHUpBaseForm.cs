/*
 * Looks up a grid and an UpData button, then sends the button's click to DoUpData on
 * HHUpBaseAction. The grid gets no handler here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient
{
    public class HHUpBaseForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal GraspControls.GraspButton UpData;

        /// <summary>
        /// The cast throws InvalidCastException if Action is not an HHUpBaseAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.UpData = base.GetControl<GraspControls.GraspButton>("UpData");
            HHUpBaseAction __action = ((HHUpBaseAction)(this.Action));

            #region 注册事件
            this.UpData.Click += __action.DoUpData;
            #endregion
        }
    }
}
