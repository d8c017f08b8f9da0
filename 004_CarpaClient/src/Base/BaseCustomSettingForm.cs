/*
 * Stores the hidden table name, grid and check-all box from GetControl. It then sends the one
 * local button's click to BaseCustomSettingAction.doConfirm. No handler is attached to the grid or
 * check box here.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public class BaseCustomSettingForm : Form
    {
        internal HiddenField tableName;
        internal XWGrid grid;
        internal CheckBox checkallop;

        protected override void InitializeAction()
        {
            this.tableName = this.GetControl<HiddenField>("tableName");
            this.grid = this.GetControl<XWGrid>("grid");
            this.checkallop = this.GetControl<CheckBox>("checkallop");
            Button __button1 = this.GetControl<Button>("__button1");
            BaseCustomSettingAction action = (BaseCustomSettingAction)this.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
