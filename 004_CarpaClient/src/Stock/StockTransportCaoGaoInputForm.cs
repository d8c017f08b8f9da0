/*
 * Binds the stock transport draft query form's controls to internal fields and wires its one
 * confirm button to doConfirm on the form's action. The scheme panel, grid and buttons, the start
 * and end dates, the selector and the two status drop-downs get no handlers here. They are kept
 * only as fields.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
    public class StockTransportCaoGaoInputForm : Form {

        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal DropDownEdit billstatus;
        internal DropDownEdit vchstatus;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
        	schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            billstatus = GetControl<DropDownEdit>("billstatus");
            vchstatus = GetControl<DropDownEdit>("vchstatus");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button lives only in a local; once its Click is wired, nothing else here
            // needs it.
            var __button1 = GetControl<Button>("__button1");
            
            // Casting Action throws if the form was given any other action type, before the button
            // is wired.
            StockTransportCaoGaoInputAction action = (StockTransportCaoGaoInputAction)this.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

    }
}
