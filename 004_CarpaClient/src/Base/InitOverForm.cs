#pragma warning disable 108

namespace CarpaClient.Base
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 设置建账. 
    /// </summary>
    public class InitOverForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspButton InitOver;
        internal GraspControls.GraspButton UnInitOver;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // InitOver
            InitOver = this.GetControl<GraspControls.GraspButton>("InitOver");
            // UnInitOver
            UnInitOver = this.GetControl<GraspControls.GraspButton>("UnInitOver");

            // Action must be an InitOverAction by now; any other type makes this cast throw before
            // either button is wired.
            InitOverAction action = (InitOverAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.InitOver).Click += new EventHandler(action.DoInitOverClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.UnInitOver).Click += new EventHandler(action.DoUnInitOverClick);
        }
        #endregion
    }
}
