/*
 * Wires a date-range input form. InitializeAction fetches the hidden btypeall value, the start and
 * end date editors, the stype and bill-type selectors, the IncludeQc check box and the OK button
 * by name. It then sends the OK click to OutDateGetLjInputAction.doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;

namespace CarpaClient.Account
{
    public class OutDateGetLjInputForm :Form
    {        
        internal  HiddenField btypeall;
        internal  DateEdit startdate;
        internal  DateEdit enddate;
        internal  HPanel stypePanel;
        internal  XWSelectorEdit stypeFullName;
        internal  XWSelectorEdit billTypeName;
        internal  CheckBox IncludeQc;
        internal  Button btnOk;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.btypeall = base.GetControl<HiddenField>("btypeall");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.billTypeName = base.GetControl<XWSelectorEdit>("billTypeName");
            this.IncludeQc = base.GetControl<CheckBox>("IncludeQc");
            this.btnOk = base.GetControl<Button>("btnOk");
            // Only btnOk gets a handler; the date editors, selectors and check box are stored as
            // fields, but none of their events are subscribed here.
            OutDateGetLjInputAction action=(OutDateGetLjInputAction)this.Action;
        
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
