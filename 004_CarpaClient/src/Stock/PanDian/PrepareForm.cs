/*
 * Binds the Ktype selector and two buttons and routes btnOK's Click to PrepareAction.OnOk, while
 * btnClose is a CloseButton and gets no handler here.
 */
namespace CarpaClient.Stock.PanDian
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class PrepareForm : Form
    {

        internal XWSelectorEdit Ktype;

        internal Button btnOK;

        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Ktype = this.GetControl<XWSelectorEdit>("Ktype");
            this.btnOK = this.GetControl<Button>("btnOK");
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The cast throws InvalidCastException if Action holds another type, and this happens
            // before btnOK is wired.
            PrepareAction action = ((PrepareAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.OnOk);
        }
    }
}
