/*
 * Binds a selection dialog's header label, condition drop-down, query text box and confirm button
 * to internal fields by control name, then routes the confirm click to the form's
 * BaseInfoSelectAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class BaseInfoSelectForm : Form
    {
        internal Label HeadName;
        internal DropDownEdit QueryConditions;
        internal TextEdit QueryInformation;
        internal GraspButton Confirm;

        protected override void InitializeAction()
        {
            HeadName = GetControl<Label>("HeadName");
            QueryConditions = GetControl<DropDownEdit>("QueryConditions");
            QueryInformation = GetControl<TextEdit>("QueryInformation");
            Confirm = GetControl<GraspButton>("Confirm");
            // The direct cast throws InvalidCastException when the form's Action is not a
            // BaseInfoSelectAction.
            var action = (BaseInfoSelectAction)Action;
            Confirm.Click += action.DoConfirmClick;
        }
    }

}
