/*
 * Binds SaleQtySetAction to a form with a saved-scheme panel, a start and end date, an HPanel
 * named combill and two check boxes. InitializeAction resolves each control into an internal
 * field, takes the OK button as a local, casts Action and subscribes only doConfirm, to the OK
 * click.
 */
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleQtySetForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The scheme members match the names and types of those in PosStoreSaleDetailsInputForm;
        /// none of them, nor the dates or check boxes, gets a handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel combill;
        internal Galbenia.Windows.Controls.CheckBox comsalebill;
        internal Galbenia.Windows.Controls.CheckBox comsalebackbill;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.combill = base.GetControl<Galbenia.Windows.Controls.HPanel>("combill");
            this.comsalebill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("comsalebill");
            this.comsalebackbill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("comsalebackbill");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The OK button is kept as a local because its only use is the doConfirm subscription
            // below.
            Galbenia.Windows.Controls.Button btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The explicit cast throws InvalidCastException when Action is of another type; if
            // Action is null, the cast succeeds and the subscription that follows throws instead.
            SaleQtySetAction action = ((SaleQtySetAction)(this.Action));
            // 
            // btnOk
            // 
            btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
