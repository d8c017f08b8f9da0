/*
 * Connects the form's single unnamed button to Ac_ItemsCondititonAction.doConfirm and keeps no
 * control fields.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class Ac_ItemsCondititonForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Button __button1 = this.GetControl<Button>("__button1");
            Ac_ItemsCondititonAction formAction = (Ac_ItemsCondititonAction)this.Action;
            __button1.Click += formAction.doConfirm;
        }
    }
}
