/*
 * Binds the combination sale bill query form's controls to internal fields and wires only the OK
 * button, to doConfirm on the form's action. Two hidden fields, two date ranges, the product
 * selector and three drop-downs are captured but get no handlers here. Any reading of them goes
 * through these fields.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.Combination {
    public class CombinationSaleBillInputForm : Form {

        /// <summary>
        /// Hidden fields hold values with no visible editor; they are looked up by name like any
        /// other control.
        /// </summary>
        internal HiddenField type;
        internal HiddenField pcid;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        /// <summary>
        /// A second start and end date pair sits beside startdate and enddate. Each editor is
        /// fetched under its own exact name, so the layout must use these names.
        /// </summary>
        internal DateEdit startdate1;
        internal DateEdit enddate1;
        internal HPanel PanalStype;
        internal XWSelectorEdit ptype;
        internal DropDownEdit cid;
        internal DropDownEdit shzt;
        internal DropDownEdit radioname;
        internal Button defaultScheme;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            type = GetControl<HiddenField>("type");
            pcid = GetControl<HiddenField>("pcid");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            startdate1 = GetControl<DateEdit>("startdate1");
            enddate1 = GetControl<DateEdit>("enddate1");
            PanalStype = GetControl<HPanel>("PanalStype");
            ptype = GetControl<XWSelectorEdit>("ptype");
            cid = GetControl<DropDownEdit>("cid");
            shzt = GetControl<DropDownEdit>("shzt");
            radioname = GetControl<DropDownEdit>("radioname");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            
            // The cast requires a CombinationSaleBillInputAction; any other action type throws
            // here before btnOk is wired.
            CombinationSaleBillInputAction action = (CombinationSaleBillInputAction)this.Action;
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

    }
}
