/*
 * Wires a price table input form. It has a scheme area with a grid and save, delete, show and
 * default buttons. It also has inputs: a currency selector, a selector inside its own panel, four
 * check boxes, a dropdown, and a start and end date. Only the unnamed button gets a handler,
 * doConfirm. The scheme buttons and the inputs are only stored in fields, with nothing attached to
 * them here.
 */
namespace CarpaClient.PriceProtect
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class PriceTableInputForm : Form
    {
        internal VPanel schemePanel;
        
        internal DataGrid SchemeGrid;
        
        internal Button saveAsScheme;
        
        internal Button delectScheme;
        
        internal SpeedButton showScheme;
        
        internal XWSelectorEdit accurrency;
        
        internal HPanel stypePanel;
        
        internal XWSelectorEdit stypeid;
        
        /// <summary>
        /// Vailding, Vailded, Deleted and Tvailding are separate check boxes, so any mix of them,
        /// including none, can be ticked at once.
        /// </summary>
        internal CheckBox Vailding;
        
        internal CheckBox Vailded;
        
        internal CheckBox Deleted;
        
        internal CheckBox Tvailding;
        
        internal DropDownEdit PriceStype;
        
        /// <summary>
        /// startdate and enddate are separate DateEdit controls with no event wired here, so
        /// changing them calls nothing until confirm.
        /// </summary>
        internal DateEdit startdate;
        
        internal DateEdit enddate;

        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.accurrency = this.GetControl<XWSelectorEdit>("accurrency");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeid = this.GetControl<XWSelectorEdit>("stypeid");
            this.Vailding = this.GetControl<CheckBox>("Vailding");
            this.Vailded = this.GetControl<CheckBox>("Vailded");
            this.Deleted = this.GetControl<CheckBox>("Deleted");
            this.Tvailding = this.GetControl<CheckBox>("Tvailding");
            this.PriceStype = this.GetControl<DropDownEdit>("PriceStype");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            Button _button1 = this.GetControl<Button>("__button1");
            // The cast ties this form to PriceTableInputAction; any other action type throws
            // InvalidCastException here.
            PriceTableInputAction action = ((PriceTableInputAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
