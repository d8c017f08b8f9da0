/*
 * Binds the condition inputs of a picking KPI screen to fields: a scheme panel with its grid and
 * buttons, a date range, a panel, and two selectors. Only form load and the unnamed confirm button
 * are wired, both to PickingGoodsKPI_InputAction.
 */
namespace CarpaClient.Logistics {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// PickingGoodsKPI_InputForm
    /// </summary>	
    public class PickingGoodsKPI_InputForm : Form {
        /// <summary>
        /// The scheme panel, grid and buttons get no handlers in this method; they are only made
        /// reachable through fields.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit billTypeName;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.billTypeName = this.GetControl<XWSelectorEdit>("billTypeName");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            Button button1 = this.GetControl<Button>("__button1");
            PickingGoodsKPI_InputAction action = (PickingGoodsKPI_InputAction)this.Action;
            // Loaded and the confirm click both go to the single action instance that the cast
            // returned.
            this.Loaded += new EventHandler(action.doFormLoaded);
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
    
}
