/*
 * Binds the restore window's filter box, search and start buttons, grid and close button to the
 * fields below. It then hands the form's Loading event and the three button clicks to
 * RestoreDataAction handlers.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    /// <summary>
    /// RestoreDataAction 编辑窗体生成类
    /// </summary>
    public class RestoreDataForm : Form
    {
        internal GraspTextEdit Filter;
        internal GraspButton BtnSerach;
        internal XWGrid Grid;
        internal GraspButton btnStartBachup;
        internal GraspCancelButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Filter = GetControl<GraspTextEdit>("Filter");
            BtnSerach = GetControl<GraspButton>("BtnSerach");
            Grid = GetControl<XWGrid>("Grid");
            btnStartBachup = GetControl<GraspButton>("btnStartBachup");
            btnClose = GetControl<GraspCancelButton>("btnClose");
            // The cast throws InvalidCastException if the form was created with any other action
            // type, so this form works only with RestoreDataAction.
            RestoreDataAction action = (RestoreDataAction)base.Action;
            base.Loading += action.DoFormLoading;
            BtnSerach.Click += action.DoSerach;
            btnStartBachup.Click += action.DoReStore;
            btnClose.Click += action.DoClose;
        }
    }
}
