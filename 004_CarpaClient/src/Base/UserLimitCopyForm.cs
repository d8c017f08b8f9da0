/*
 * Connects a form's employee grid and its single confirm button to the form's UserLimitCopyAction.
 * InitializeAction looks both controls up by name, then sends a row double-click to
 * DoEmployeeGridBDClick and the button click to DoConfirmClick.
 */
namespace CarpaClient.Base
{
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System;
    using Galbenia.Windows.Controls;

    public class UserLimitCopyForm : Form
    {
        internal XWGrid EmployeeGrid;

        protected override void InitializeAction()
        {
            this.EmployeeGrid = this.GetControl<XWGrid>("EmployeeGrid");
            var graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
          
            #region event
            // The cast throws InvalidCastException if the form's Action is some other type, and no
            // handler is attached in that case.
            var action = (UserLimitCopyAction)this.Action;
            this.EmployeeGrid.RowDoubleClick += new EventHandler(action.DoEmployeeGridBDClick);
            graspButton1.Click += new EventHandler(action.DoConfirmClick);
            #endregion
        }
    }
}
