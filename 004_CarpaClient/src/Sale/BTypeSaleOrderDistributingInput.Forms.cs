/*
 * Binds the distributing-input form's controls: a scheme panel and grid with buttons to save,
 * delete, show and set a default scheme, a start and end date pair, and three selectors. It then
 * sends the unnamed confirm button's click to doConfirm on the action. That button is the only
 * control that gets a handler here. The scheme buttons, date edits and selectors are exposed as
 * internal fields with no events attached in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Sale
{
    public class BTypeSaleOrderDistributingInputForm : Form
    {
        /// <summary>
        /// These fields are null until InitializeAction assigns them, since the constructor does
        /// nothing.
        /// </summary>
        internal VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        public BTypeSaleOrderDistributingInputForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = this.GetControl<VPanel>("schemePanel");
            SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = this.GetControl<SpeedButton>("showScheme");
            startdate = this.GetControl<DateEdit>("startdate");
            enddate = this.GetControl<DateEdit>("enddate");
            stypePanel = this.GetControl<HPanel>("stypePanel");
            stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            ptypecategory = this.GetControl<XWSelectorEdit>("ptypecategory");
            ptypeFullName = this.GetControl<XWSelectorEdit>("ptypeFullName");
            defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // button1 lives only in this local, so it stays reachable only through the click
            // handler attached below.
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            
            

            // The cast throws InvalidCastException if the form's action is of any other type.
            BTypeSaleOrderDistributingInputAction action = (BTypeSaleOrderDistributingInputAction)this.Action;

            button1.Click += action.doConfirm;


        }
    }
}
