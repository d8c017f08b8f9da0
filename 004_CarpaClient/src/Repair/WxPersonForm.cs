/*
 * Binds the confirm button to WxPersonAction.doConfirm; the form has no logic of its own.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Repair
{
    public class WxPersonForm : Form
    {
        internal Button confirm;
        protected override void InitializeAction()
        {
            confirm = GetControl<Button>("confirm");
            // Throws InvalidCastException unless the form's Action is a WxPersonAction.
            WxPersonAction _WxPersonAction = (WxPersonAction)this.Action;
            this.confirm.Click += new EventHandler(_WxPersonAction.doConfirm);
        }
    }
}
