/*
 * Binds a copy dialog to a PTypeDbmSetCopyAction. The bfullnamex text box and the btypeFullName
 * selector are kept as fields, and the single confirm button calls doConfirm.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.PriceProtect
{
    public class PTypeDbmSetCopyForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit bfullnamex;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.bfullnamex = base.GetControl<Galbenia.Windows.Controls.TextEdit>("bfullnamex");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            Galbenia.Windows.Controls.Button btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            PTypeDbmSetCopyAction _action = ((PTypeDbmSetCopyAction)(this.Action));

            // No load or change handler is attached, so doConfirm is the only entry from this form
            // into the action.
            btnConfirm.Click += _action.doConfirm;
        }
    }
}
