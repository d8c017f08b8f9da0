/*
 * Binds a form's start and end date editors and routes its confirm button to
 * SelectDateAction.doConfirm. The date fields are internal and get no handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.CarMgr
{
    public class SelectDateForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Throws InvalidCastException unless Action is a SelectDateAction.
            SelectDateAction action = (SelectDateAction)Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
	}
}
