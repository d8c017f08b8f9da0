/*
 * Looks up the named controls of the ZC type edit window and routes their events to
 * ZCtypeEditAction: the form's Loaded event, edits of the full name, confirmation and an extra
 * hotkey. Confirmation can come from the Confirm button or from the first hotkey, and both reach
 * the same DoConfirmClick handler.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Base;

namespace CarpaClient.Base
{
    /// <summary>
    /// ZCtypeEditAction 編輯窗體生成類
    /// </summary>
    public class ZCtypeEditForm : Form
    {
        internal GraspTextEdit FullName;
        internal GraspTextEdit UserCode;
        internal GraspTextEdit ZCPYM;
        internal GraspXWSelectorEdit PHR;
        internal GraspTextEdit PlateNumber;
        internal CheckBox IncreaseNumber;
        internal GraspMemoEdit ZCComment;
        internal GraspButton ByYourself;
        internal GraspButton Confirm;
        internal CancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            FullName = GetControl<GraspTextEdit>("FullName");
            UserCode = GetControl<GraspTextEdit>("UserCode");
            ZCPYM = GetControl<GraspTextEdit>("ZCPYM");
            PHR = GetControl<GraspXWSelectorEdit>("PHR");
            PlateNumber = GetControl<GraspTextEdit>("PlateNumber");
            IncreaseNumber = GetControl<CheckBox>("IncreaseNumber");
            ZCComment = GetControl<GraspMemoEdit>("ZCComment");
            ByYourself = GetControl<GraspButton>("ByYourself");
            Confirm = GetControl<GraspButton>("Confirm");
            Cancel = GetControl<CancelButton>("Cancel");
            // The hotkeys are held in locals rather than fields, so no other code reaches them
            // through this form.
            Hotkey confirmHotkey = GetControl<Hotkey>("__hotkey1");
            Hotkey altCHotkey = GetControl<Hotkey>("__hotkey2");
            ZCtypeEditAction action = (ZCtypeEditAction)base.Action;
            base.Loaded += action.DoFormLoaded;
            // DoFullNameChange is attached to both Change and LostFocus, so it runs on every
            // change of the full name and again when the box loses focus.
            FullName.Change += action.DoFullNameChange;
            FullName.LostFocus += action.DoFullNameChange;
            Confirm.Click += action.DoConfirmClick;
            confirmHotkey.Execute += action.DoConfirmClick;
            altCHotkey.Execute += action.DoAltC;
        }
    }
}
