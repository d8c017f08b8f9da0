/*
 * Wires a small form that holds one value. InitializeAction finds the Days number edit and the OK
 * and cancel buttons by name, then routes their clicks to DoOK and DoCancle on a
 * VipQueryCondDaysAction. Days itself gets no handler here.
 */
#pragma warning disable 108

namespace CarpaClient.Other.VipCard
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 会员卡自动截止日期.
    /// </summary>
    public class VipQueryCondDaysForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The only stored field; both buttons are kept as locals.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Days;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Days
            Days = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
            // __graspOkButton1
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // __graspCancelButton1
            GraspControls.GraspCancelButton __graspCancelButton1 = this.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");

            // Action must be a VipQueryCondDaysAction by now; any other type makes this cast throw
            // before either button is wired.
            VipQueryCondDaysAction action = (VipQueryCondDaysAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)__graspOkButton1).Click += new EventHandler(action.DoOK);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)__graspCancelButton1).Click += new EventHandler(action.DoCancle);
        }
        #endregion
    }
}
