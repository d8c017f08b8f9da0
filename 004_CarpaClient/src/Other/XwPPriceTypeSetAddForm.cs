/*
 * Looks up two text boxes, then sends an OK button's click to DoOK and a cancel button's click to
 * DoCancel, both on XwPPriceTypeSetAddAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class XwPPriceTypeSetAddForm : Galbenia.Windows.Controls.Form {
        internal GraspControls.GraspTextEdit prname;

        internal GraspControls.GraspTextEdit prdisname;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.prname = base.GetControl<GraspControls.GraspTextEdit>("prname");
            this.prdisname = base.GetControl<GraspControls.GraspTextEdit>("prdisname");
            // Both buttons are found by generated names and kept in locals. After this method,
            // only the two text boxes remain reachable as fields.
            GraspControls.GraspButton _ContrabuttonOK = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspCancelButton _ContrabuttonCancel = base.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            XwPPriceTypeSetAddAction __action = ((XwPPriceTypeSetAddAction)(this.Action));

            #region 注册事件
            _ContrabuttonOK.Click += __action.DoOK;
            _ContrabuttonCancel.Click += __action.DoCancel;
            #endregion
        }
    }
}
