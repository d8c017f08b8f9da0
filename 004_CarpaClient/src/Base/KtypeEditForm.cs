/*
 * Looks up the named controls of an edit form, stores them in typed fields, and attaches their
 * events, three hotkeys and the form's Loaded event to handlers on the form's KtypeEditAction.
 * Every lookup runs before any handler is attached, so each event source is already assigned when
 * it is subscribed. Confirm and the first hotkey share one handler, and ByYourself and the third
 * hotkey share another, so the keyboard and the mouse reach the same logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class KtypeEditForm : Galbenia.Windows.Controls.Form {
        internal GraspControls.GraspTextEdit Fullname;

        internal GraspControls.GraspTextEdit UserCode;

        internal GraspControls.GraspTextEdit Name;

        internal GraspControls.GraspTextEdit NamePY;

        internal GraspControls.GraspTextEdit Address;

        internal GraspControls.GraspTextEdit Person;

        internal GraspControls.GraspTextEdit Tel;

        internal Galbenia.Windows.Controls.DropDownEdit BeloneMen;

        internal Galbenia.Windows.Controls.CheckBox Stop;

        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;

        internal Galbenia.Windows.Controls.CheckBox UseStockLocation;

        internal Galbenia.Windows.Controls.VPanel CustomFields;

        internal GraspControls.GraspMemoEdit Comment;

        internal GraspControls.GraspButton ByYourself;

        internal GraspControls.GraspButton Confirm;

        internal Galbenia.Windows.Controls.CancelButton Cancel;

        /// <summary>
        /// Needs this.Action to be a KtypeEditAction. An Action of any other type makes the cast
        /// throw InvalidCastException, and that happens before any event is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Fullname = base.GetControl<GraspControls.GraspTextEdit>("Fullname");
            this.UserCode = base.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.Name = base.GetControl<GraspControls.GraspTextEdit>("Name");
            this.NamePY = base.GetControl<GraspControls.GraspTextEdit>("NamePY");
            this.Address = base.GetControl<GraspControls.GraspTextEdit>("Address");
            this.Person = base.GetControl<GraspControls.GraspTextEdit>("Person");
            this.Tel = base.GetControl<GraspControls.GraspTextEdit>("Tel");
            this.BeloneMen = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BeloneMen");
            this.Stop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Stop");
            this.IncreaseNumber = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            this.UseStockLocation = base.GetControl<Galbenia.Windows.Controls.CheckBox>("UseStockLocation");
            this.CustomFields = base.GetControl<Galbenia.Windows.Controls.VPanel>("CustomFields");
            this.Comment = base.GetControl<GraspControls.GraspMemoEdit>("Comment");
            this.ByYourself = base.GetControl<GraspControls.GraspButton>("ByYourself");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = base.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            // The three hotkeys are kept only in locals. After this method they stay reachable
            // through their subscriptions, but not through any field of the form.
            Hotkey hotkey1 = base.GetControl<Hotkey>("__hotkey1");
            Hotkey hotkey2 = base.GetControl<Hotkey>("__hotkey2");
            Hotkey hotkey3 = base.GetControl<Hotkey>("__hotkey3");
            KtypeEditAction __action = ((KtypeEditAction)(this.Action));

            #region 注册事件
            base.Loaded += __action.DoFormLoaded;
            // Both Change and LostFocus call DoFullnameChange. The handler runs on each edit and
            // again when focus leaves the box, so it can see the same text twice in a row with no
            // edit in between.
            this.Fullname.Change += __action.DoFullnameChange;
            this.Fullname.LostFocus += __action.DoFullnameChange;
            this.UserCode.Change += __action.DoUserCodeChange;
            this.ByYourself.Click += __action.DoCustomClick;
            this.Confirm.Click += __action.DoConfirmClick;
            // 快捷键
            hotkey1.Execute += __action.DoConfirmClick;
            hotkey2.Execute += __action.DoAltC;
            // 自定义
            hotkey3.Execute += __action.DoCustomClick;
            #endregion
        }
    }
}
