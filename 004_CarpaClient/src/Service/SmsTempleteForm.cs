/*
 * Attaches no handlers; it only casts Action, throwing InvalidCastException unless it is
 * SmsTempleteAction.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;

    public class SmsTempleteForm : Form
    {
        protected override void InitializeAction()
        {
            SmsTempleteAction base2 = (SmsTempleteAction) base.Action;
        }
    }
}
