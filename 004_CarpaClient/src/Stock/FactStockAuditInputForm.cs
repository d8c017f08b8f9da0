/*
 * Wires the fact stock audit query form by fetching each named control into an internal field and
 * then handing four events to the form's action. Loading the form, changing the bill type
 * selector, leaving that selector and clicking OK each call their own action handler. The scheme
 * panel, grid and buttons, the date range and the other selectors get no handlers here. They are
 * kept only as fields for other code in the assembly to reach.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
    public class FactStockAuditInputForm : Form {

        /// <summary>
        /// These fields are null until InitializeAction has assigned them, so code that reads them
        /// must run after it.
        /// </summary>
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit billTypeName;
        internal XWSelectorEdit InOutStockName;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit etype;
        internal XWSelectorEdit outktype;
        internal XWSelectorEdit inktype;
        internal Button defaultScheme;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            lblReport = GetControl<Label>("lblReport");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            billTypeName = GetControl<XWSelectorEdit>("billTypeName");
            InOutStockName = GetControl<XWSelectorEdit>("InOutStockName");
            startDate = GetControl<DateEdit>("startDate");
            endDate = GetControl<DateEdit>("endDate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stype = GetControl<XWSelectorEdit>("stype");
            etype = GetControl<XWSelectorEdit>("etype");
            outktype = GetControl<XWSelectorEdit>("outktype");
            inktype = GetControl<XWSelectorEdit>("inktype");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            
            // The cast throws an InvalidCastException if the form carries any other action type,
            // so this form and its action must be paired.
            FactStockAuditInputAction action = (FactStockAuditInputAction)this.Action;
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Change and LostFocus on the same selector go to separate handlers, so both an edit
            // and simply leaving the field reach the action.
            this.billTypeName.Change += new System.EventHandler(action.doChange);
            this.billTypeName.LostFocus += new System.EventHandler(action.doLostFocus);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

    }
}
