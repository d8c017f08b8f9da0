/*
 * Sets up the SMS send parameter form. It stores a scheme panel, a scheme grid with save, delete,
 * show and default buttons, a date range, a type panel, and phone and content inputs. Only the
 * form's Loaded event and the anonymous __button1 click are routed to SMSSendInfoParmsAction. The
 * scheme buttons are stored in fields but get no handlers here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class SMSSendInfoParmsForm:Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal TextEdit PhoneNum;
        internal TextEdit Content;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.PhoneNum = this.GetControl<TextEdit>("PhoneNum");
            this.Content = this.GetControl<TextEdit>("Content");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            // __button1 is kept only in this local, so its doConfirm handler is the only link to
            // it after setup.
            Button button1 = this.GetControl<Button>("__button1");
            
            SMSSendInfoParmsAction action = (SMSSendInfoParmsAction)this.Action;
            // DoLoad runs on the form's Loaded event, after the fields above have been assigned.
            this.Loaded += new EventHandler(action.DoLoad);
            // The confirm click is the only button hookup. The named scheme buttons are left for
            // other code that reaches their fields.
            button1.Click += new EventHandler(action.doConfirm);
            
        }
    }
}
