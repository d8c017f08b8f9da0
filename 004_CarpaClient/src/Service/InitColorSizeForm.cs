/*
 * Binds a dialog to its action: it stores the vBlock container and OK button in internal fields
 * and sends OK clicks to the action's OnOkClick.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class InitColorSizeForm : Form
    {
        #region InitializeAction Method

        internal VBlock vBlock;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            vBlock = GetControl<VBlock>("vBlock");
            btnOk = GetControl<Button>("btnOk");
            InitColorSizeAction action = (InitColorSizeAction)Action;
            btnOk.Click += new EventHandler(action.OnOkClick);
        }
        #endregion
    }
}
