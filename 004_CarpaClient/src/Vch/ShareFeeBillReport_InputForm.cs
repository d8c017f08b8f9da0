/*
 * Wires the share-fee report input form to ShareFeeBillReport_InputAction. It resolves the scheme
 * panel and grid, the scheme buttons, the date range, three selectors, the bill-state list, the
 * check-state drop-down and a default-scheme button into fields. Only two events are subscribed:
 * billstate changes go to doStateChange and the unnamed confirm button runs doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.Vch
{
    public class ShareFeeBillReport_InputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        /// <summary>
        /// The scheme buttons saveAsScheme, delectScheme, showScheme and defaultScheme get no
        /// handler in this method.
        /// </summary>
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit AtypeSelector;
        internal XWSelectorEdit ptypeFullName;
        internal CheckBoxList billstate;
        internal DropDownEdit checkstate;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = this.GetControl<VPanel>("schemePanel");
            SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = this.GetControl<Button>("saveAsScheme");
            delectScheme = this.GetControl<Button>("delectScheme");
            showScheme = this.GetControl<SpeedButton>("showScheme");
            startdate = this.GetControl<DateEdit>("startdate");
            enddate = this.GetControl<DateEdit>("enddate");
            stypePanel = this.GetControl<HPanel>("stypePanel");
            stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            AtypeSelector = this.GetControl<XWSelectorEdit>("AtypeSelector");
            ptypeFullName = this.GetControl<XWSelectorEdit>("ptypeFullName");
            billstate = this.GetControl<CheckBoxList>("billstate");
            checkstate = this.GetControl<DropDownEdit>("checkstate");
            defaultScheme = this.GetControl<Button>("defaultScheme");
            // The confirm button lives only in this local because its one use here is the Click
            // subscription below.
            Button confirmButton = this.GetControl<Button>("__button1");
            ShareFeeBillReport_InputAction action = (ShareFeeBillReport_InputAction)Action;

            // Each Change raised by the billstate checkbox list runs doStateChange.
            this.billstate.Change += action.doStateChange;
            confirmButton.Click += action.doConfirm;

        }
    }

}
