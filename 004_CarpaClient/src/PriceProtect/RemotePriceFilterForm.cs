/*
 * Binds the statusname drop-down to a field and sends the button named "__button1" to
 * RemotePriceFilterAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.PriceProtect
{
    public class RemotePriceFilterForm : Form
    {
        internal DropDownEdit statusname;

        protected override void InitializeAction()
        {
            this.statusname = base.GetControl<DropDownEdit>("statusname");
            // The name must match the layout's button, or the Click subscription below has no
            // button to attach to.
            Button btnConfirm = base.GetControl<Button>("__button1");

            RemotePriceFilterAction action = (RemotePriceFilterAction)this.Action;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
