/*
 * Binds one label, Driver2, and makes it clickable: its Click event calls
 * VipCardOcxDownAction.doDownLoad.
 */
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    public class VipCardOcxDownForm : Form
    {
        internal Label Driver2;

        protected override void InitializeAction()
        {
            Driver2 = GetControl<Label>("Driver2");
            VipCardOcxDownAction Action = (VipCardOcxDownAction)base.Action;
            Driver2.Click += new System.EventHandler(Action.doDownLoad);
        }
    }
} 
