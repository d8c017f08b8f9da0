/*
 * Fetches the etypeid and key hidden fields of the security binding confirmation form. It sends
 * the single button's Click to SecurityBindConfirmAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.DoubleCheck
{
    public class SecurityBindConfirmForm : Form
    {
        /// <summary>
        /// Neither hidden field gets a handler; both are only stored in fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        internal Galbenia.Windows.Controls.HiddenField key;

        protected override void InitializeAction()
        {
            this.etypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            this.key = GetControl<Galbenia.Windows.Controls.HiddenField>("key");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            button1.Click += (button1.Action as SecurityBindConfirmAction).doConfirm;
        }
    }
}
