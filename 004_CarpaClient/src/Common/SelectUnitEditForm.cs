/*
 * Resolves a hidden id, a title, code, name and comment inputs, and one unnamed button. It then
 * connects that button to SelectUnitEditAction.doConfirm, the form's only handler.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Common
{
    /// <summary>
    /// <see cref="SelectUnitEditAction"/>编辑界面
    /// </summary>
    public class SelectUnitEditForm : Form
    {
        internal HiddenField Unitsid;
        internal Label title;
        internal TextEdit UserCode;
        internal TextEdit FullName;
        internal MemoEdit Comment;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Unitsid = GetControl<HiddenField>("Unitsid");
            this.title = GetControl<Label>("title");
            this.UserCode = GetControl<TextEdit>("UserCode");
            this.FullName = GetControl<TextEdit>("FullName");
            this.Comment = GetControl<MemoEdit>("Comment");
            // This button is held only as a local, so after InitializeAction returns the form
            // keeps no reference to its one action button.
            Button button1 = GetControl<Button>("__button1");
            SelectUnitEditAction action = (SelectUnitEditAction)this.Action;

            button1.Click += new EventHandler(action.doConfirm);
        }
        #endregion
    }
}
