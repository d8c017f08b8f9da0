/*
 * Fetches a scheme panel, scheme grid, scheme buttons, category and item selectors and a drop-down
 * into fields, then wires one event: __button1's Click to PriceBill_InputAction.doConfirm. This
 * method attaches no handler to the scheme buttons or selectors, so any code that reacts to them
 * works through these fields.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
namespace CarpaClient.Vch
{
    /// <summary>
    /// PriceBill_Input
    /// </summary>
    public class PriceBill_InputForm : Form
    {
        internal HiddenField pcid;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal DropDownEdit shzt;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            this.pcid = base.GetControl<HiddenField>("pcid");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.selectptypecategory = base.GetControl<XWSelectorEdit>("selectptypecategory");
            this.ptype = base.GetControl<XWSelectorEdit>("ptype");
            this.shzt = base.GetControl<DropDownEdit>("shzt");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // __button1 is kept in a local because its Click hookup is its only use in this class.
            Button __button1;
            __button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if the layout's action is not a
            // PriceBill_InputAction.
            PriceBill_InputAction action = (PriceBill_InputAction)base.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
