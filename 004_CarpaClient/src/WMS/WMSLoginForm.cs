/*
 * Wires the WMS login form: the unnamed __button1 is fetched into a local and its Click goes to
 * the action's login handler, and nothing else is resolved.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.WMS
{
    public class WMSLoginForm : Form
    {
        protected override void InitializeAction()
        {
            Button button = this.GetControl<Button>("__button1");
            WMSLoginAction action = (WMSLoginAction)Action;

            button.Click += action.login;

        }
    }
}
