/*
 * Casts the form's Action to BillDzCxGcAction during action setup, so a wrong action type fails
 * there with an InvalidCastException; no controls or events are wired.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class BillDzCxGcForm : Form
    {
        protected override void InitializeAction()
        {
            BillDzCxGcAction action=(BillDzCxGcAction) this.Action;
        }
    }
}
