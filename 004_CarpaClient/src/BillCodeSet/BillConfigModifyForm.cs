/*
 * Binds the form to its action: it looks up the hidden result field, the NewValue text box and a
 * numbered OK button, then sends OK clicks to the action's ModifyInfo.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.BillCodeSet
{
    public class BillConfigModifyForm : Form
    {
        #region InitializeAction Method

        internal HiddenField result;
        internal TextEdit NewValue;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            result = GetControl<HiddenField>("result");
            NewValue = GetControl<TextEdit>("NewValue");
            Button btnOK = GetControl<Button>("__button1");
            BillConfigModifyAction action = (BillConfigModifyAction)Action;
            btnOK.Click += new EventHandler(action.ModifyInfo);
        }
        #endregion
    }
}
