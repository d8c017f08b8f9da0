/*
 * Binds the named controls of a date-range statistics screen to fields and sends its three buttons
 * to BcostStatAction, in order ShowData, CompareMonth and Detail. The controls are looked up
 * before the handlers are attached, because each subscription reads the control fetched above it.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class BcostStatForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            // The buttons stay local because once their Click handlers are attached, nothing on
            // this form refers to them again.
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            BcostStatAction Action = (BcostStatAction)base.Action;
            __button1.Click += new EventHandler(Action.ShowData);
            __button2.Click += new EventHandler(Action.CompareMonth);
            __button3.Click += new EventHandler(Action.Detail);
        }
    }
} 
