/*
 * Exposes the code and name text edits, a label and a grid as internal fields, and connects only
 * btnAddValue's click to CustomPlusItemAction.onSaveClick.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class CustomPlusItemForm : Form
    {
        internal TextEdit txtUserCode;
        internal TextEdit txtName;
        internal Label lblBaseItem;
        internal XWGrid BaseItemList;
        internal Button btnAddValue;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.txtUserCode = this.GetControl<TextEdit>("txtUserCode");

            this.txtName = this.GetControl<TextEdit>("txtName");
            this.lblBaseItem = this.GetControl<Label>("lblBaseItem");
            this.BaseItemList = this.GetControl<XWGrid>("BaseItemList");
            this.btnAddValue = this.GetControl<Button>("btnAddValue");
            CustomPlusItemAction formAction = (CustomPlusItemAction)this.Action;
            // btnAddValue is bound to onSaveClick, so this button is the form's only wired save
            // path.
            this.btnAddValue.Click += formAction.onSaveClick;
        }
    }
}
