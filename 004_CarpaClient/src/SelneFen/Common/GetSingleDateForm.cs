/*
 * Connects a single-date form to GetSingleDateAction: the startdate DateEdit is kept in a field,
 * and the one button's click goes to doConfirm.
 */
using CarpaClient.Common;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.Common
{
    public class GetSingleDateForm : Form
    {
        internal DateEdit startdate;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            Button __button1;
            GetSingleDateAction __act;
            __button1 = base.GetControl<Button>("__button1");
            // Action must be a GetSingleDateAction, or this cast throws InvalidCastException.
            __act = ((GetSingleDateAction)(this.Action));
            __button1.Click += new System.EventHandler(__act.doConfirm);
        }
    }
}
