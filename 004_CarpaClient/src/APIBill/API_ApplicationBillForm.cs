/*
 * Attaches the application bill form's submit button to its API_ApplicationBillAction. The six
 * TextEdit fields, companyname, bizlinecensecode and the four contact fields, are looked up by
 * name and kept as fields. Only the doSubmit button gets a handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.APIBill
{
    public class API_ApplicationBillForm : Form
    {
        internal TextEdit companyname;
        internal TextEdit bizlinecensecode;
        internal TextEdit contactname;
        internal TextEdit contactnum;
        internal TextEdit contactemail;
        internal TextEdit contactaddr;
        /// <summary>
        /// The button field and the action's handler share the name doSubmit. The field is assigned
        /// before its Click is subscribed; reversing that order would dereference a null field.
        /// </summary>
        internal Button doSubmit;

        protected override void InitializeAction()
        {
            companyname = this.GetControl<TextEdit>("companyname");
            bizlinecensecode = this.GetControl<TextEdit>("bizlinecensecode");
            contactname = this.GetControl<TextEdit>("contactname");
            contactnum = this.GetControl<TextEdit>("contactnum");
            contactemail = this.GetControl<TextEdit>("contactemail");
            contactaddr = this.GetControl<TextEdit>("contactaddr");
            doSubmit = this.GetControl<Button>("doSubmit");
            API_ApplicationBillAction action = (API_ApplicationBillAction)Action;

            this.doSubmit.Click += action.doSubmit;

        }
    }

}
