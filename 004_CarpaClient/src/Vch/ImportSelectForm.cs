/*
 * Binds a selection dialog to its action: the rblGridIndex radio list and the OK button are stored
 * in internal fields, and OK clicks go to btnOK_Click.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch
{
    public class ImportSelectForm : Form
    {
        #region InitializeAction Method

        internal RadioButtonList rblGridIndex;
        internal Button btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            rblGridIndex = GetControl<RadioButtonList>("rblGridIndex");
            btnOK = GetControl<Button>("btnOK");
            ImportSelectAction action = (ImportSelectAction)Action;
            btnOK.Click += new EventHandler(action.btnOK_Click);
        }
        #endregion
    }
}
