/*
 * Wires the named controls of this edit form to typed fields and passes its events to a
 * PPtypeEditAction. InitializeAction fetches each control by name, casts Action to
 * PPtypeEditAction, then attaches the handlers; the lookups must come first because the
 * subscriptions dereference those fields. Its wiring matches DtypeEditForm, except that it adds a
 * Name text box and has no Stop check box. UserCode, Name, NamePY, IncreaseNumber, CustomFields,
 * Comment and Cancel receive no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

using Form = Galbenia.Windows.Controls.Form;

namespace CarpaClient.Base
{
    //价格类别新增修改
    public class PPtypeEditForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171007974#
            Fullname = GetControl<GraspTextEdit>("Fullname");
            UserCode = GetControl<GraspTextEdit>("UserCode");
            Name = GetControl<GraspTextEdit>("Name");
            NamePY = GetControl<GraspTextEdit>("NamePY");
            IncreaseNumber = GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            CustomFields = GetControl<VPanel>("CustomFields");
            Comment = GetControl<GraspMemoEdit>("Comment");
            ByYourself = GetControl<GraspButton>("ByYourself");
            Confirm = GetControl<GraspButton>("Confirm");
            Cancel = GetControl<CancelButton>("Cancel");
            var __hotkey1 = GetControl<Hotkey>("__hotkey1");
            var __hotkey2 = GetControl<Hotkey>("__hotkey2");
            var __hotkey3 = GetControl<Hotkey>("__hotkey3");
            // Any action type other than PPtypeEditAction makes this cast throw
            // InvalidCastException before a single handler is attached.
            var formAction = (PPtypeEditAction)Action;
            this.Loaded += formAction.DoFormLoaded;
            this.Fullname.Change += formAction.DoFullnameChange;
            // Both Change and LostFocus call DoFullnameChange, so leaving the box after an edit
            // runs it a second time with the same text.
            this.Fullname.LostFocus += formAction.DoFullnameChange;
            this.ByYourself.Click += formAction.DoCustomClick;
            this.Confirm.Click += formAction.DoConfirmClick;
            // The hotkeys mirror the buttons: __hotkey1 confirms like Confirm, and __hotkey3 calls
            // DoCustomClick like ByYourself. __hotkey2 calls DoAltC, which has no button
            // counterpart.
            __hotkey1.Execute += formAction.DoConfirmClick;
            __hotkey2.Execute += formAction.DoAltC;
            __hotkey3.Execute += formAction.DoCustomClick;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171007974@
        internal GraspControls.GraspTextEdit Fullname;
        internal GraspControls.GraspTextEdit UserCode;
        internal GraspControls.GraspTextEdit Name;
        internal GraspControls.GraspTextEdit NamePY;
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        internal Galbenia.Windows.Controls.VPanel CustomFields;
        internal GraspControls.GraspMemoEdit Comment;
        internal GraspControls.GraspButton ByYourself;
        internal GraspControls.GraspButton Confirm;
        internal Galbenia.Windows.Controls.CancelButton Cancel;
        // End-UIMapper Generate Code ID1171007974
    }
}
