/*
 * Wires an edit dialog's text boxes, check boxes, memo, buttons and three hotkeys to a
 * ZtypeEditAction taken from the form's Action property. Controls are first fetched by name into
 * internal fields, and only then are events attached. There are two ways to confirm, the Confirm
 * button and the first hotkey, and both reach DoConfirmClick. The other two hotkeys each reach
 * their own handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaClient.Common;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class ZtypeEditForm : Form
    {
        internal GraspControls.GraspTextEdit Fullname;
        internal GraspControls.GraspTextEdit UserCode;
        internal GraspControls.GraspTextEdit NamePY;
        internal Galbenia.Windows.Controls.CheckBox Negative;
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        internal GraspControls.GraspMemoEdit Comment;
        internal GraspControls.GraspButton Confirm;
        internal Galbenia.Windows.Controls.CancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Fullname = this.GetControl<GraspControls.GraspTextEdit>("Fullname");
            this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.NamePY = this.GetControl<GraspControls.GraspTextEdit>("NamePY");
            this.Negative = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Negative");
            this.IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            this.Comment = this.GetControl<GraspControls.GraspMemoEdit>("Comment");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // Cancel is a Galbenia CancelButton rather than a Grasp button, and no handler is
            // attached to it here.
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");

            // The hotkeys are kept in locals, not fields, so once this method returns they are
            // reachable only through the handlers attached below.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");

            ZtypeEditAction action = (ZtypeEditAction)this.Action;
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            // Change and LostFocus both call DoFullnameChange, so it runs on each edit and again
            // when focus leaves. It can therefore run twice for the same text.
            this.Fullname.Change += new System.EventHandler(action.DoFullnameChange);
            this.Fullname.LostFocus += new System.EventHandler(action.DoFullnameChange);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
            // The first hotkey and the Confirm button share DoConfirmClick, so a change to that
            // handler affects both.
            __hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
            __hotkey2.Execute += new System.EventHandler(action.DoAltC);
            __hotkey3.Execute += new System.EventHandler(action.DoAltD);
        }
    }
}
