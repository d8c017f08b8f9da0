/*
 * Looks up the edit form's named controls into fields and connects their events to the form's
 * RtypeEditAction, so every reaction to the user runs in that action. The lookups come first, then
 * the cast of Action, then the subscriptions, which need the fields already filled.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class RtypeEditForm : Form
    {
        /// <summary>
        /// Each field is filled only by InitializeAction from the control of the same name and is
        /// null before it runs. Only Fullname, ByYourself and Confirm get handlers in this class.
        /// </summary>
        internal GraspTextEdit Fullname;
        internal GraspTextEdit UserCode;
        internal GraspTextEdit NamePY;
        internal CheckBox Stop;
        internal CheckBox IncreaseNumber;
        internal VPanel CustomFields;
        internal GraspMemoEdit Comment;
        internal GraspButton ByYourself;
        internal GraspButton Confirm;
        internal CancelButton Cancel;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            Fullname = base.GetControl<GraspControls.GraspTextEdit>("Fullname");
            UserCode = base.GetControl<GraspControls.GraspTextEdit>("UserCode");
            NamePY = base.GetControl<GraspControls.GraspTextEdit>("NamePY");
            Stop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Stop");
            IncreaseNumber = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            CustomFields = base.GetControl<Galbenia.Windows.Controls.VPanel>("CustomFields");
            Comment = base.GetControl<GraspControls.GraspMemoEdit>("Comment");
            ByYourself = base.GetControl<GraspControls.GraspButton>("ByYourself");
            Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            Cancel = base.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            Galbenia.Windows.Controls.Hotkey _hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey _hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey _hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            // A direct cast, so an Action of any other type throws InvalidCastException here,
            // before any handler is attached.
            RtypeEditAction actionCasted = ((RtypeEditAction)(this.Action));
            this.Loaded += new System.EventHandler(actionCasted.DoFormLoaded);
            Fullname.Change += new System.EventHandler(actionCasted.DoFullnameChange);
            // DoFullnameChange also runs on focus loss, so it fires for each edit and again when
            // the user leaves the field, even with no new edit.
            Fullname.LostFocus += new System.EventHandler(actionCasted.DoFullnameChange);
            ByYourself.Click += new System.EventHandler(actionCasted.DoCustomClick);
            Confirm.Click += new System.EventHandler(actionCasted.DoConfirmClick);
            // The hotkeys are kept only as locals. The first hotkey shares DoConfirmClick with the
            // Confirm button, and the third shares DoCustomClick with ByYourself.
            _hotkey1.Execute += new System.EventHandler(actionCasted.DoConfirmClick);
            _hotkey2.Execute += new System.EventHandler(actionCasted.DoAltC);
            _hotkey3.Execute += new System.EventHandler(actionCasted.DoCustomClick);
        }
    }
}
