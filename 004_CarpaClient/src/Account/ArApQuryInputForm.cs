/*
 * Binds a query form's title, date range and two selectors to named controls, then hands its load
 * and confirm events to the form's ArApQuryInputAction.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class ArApQuryInputForm : Form
    {
        internal Label lblTitle;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit Dtype;

        public ArApQuryInputForm() { }

        protected override void InitializeAction()
        {
            lblTitle = GetControl<Label>("lblTitle");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Stype = GetControl<XWSelectorEdit>("Stype");
            Dtype = GetControl<XWSelectorEdit>("Dtype");
            Button button1 = GetControl<Button>("__button1");
            // The cast requires Action to be an ArApQuryInputAction; any other type throws
            // InvalidCastException before a handler is attached.
            ArApQuryInputAction action = (ArApQuryInputAction)this.Action;
            this.Loaded += new System.EventHandler(action.doLoaded);
            button1.Click += new EventHandler(action.doConfirm); 
        }
    }
}
