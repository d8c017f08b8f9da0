/*
 * Binds the fixed asset split query form's controls to internal fields and wires four events to
 * the form's action. Both date editors share the DateChange handler, changes to the StypeName
 * selector go to onchang, and the OK button goes to doConfirm. The scheme controls, panels,
 * drop-downs and text boxes are only captured.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch {
    public class FixedAssetSplitSelectConditionForm : Form {

        internal Label QueryTitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel dataLable;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stype;
        internal XWSelectorEdit StypeName;
        /// <summary>
        /// handlers and Handlers differ only in case; C# keeps them as two fields, an HPanel and a
        /// selector, each looked up under its own exact name.
        /// </summary>
        internal HPanel handlers;
        internal XWSelectorEdit Handlers;
        internal HPanel splittype;
        /// <summary>
        /// SType is a drop-down, unlike the HPanel stype and the selector StypeName, so check the
        /// declared type before using any of the three.
        /// </summary>
        internal DropDownEdit SType;
        internal TextEdit CarNo;
        internal TextEdit CarName;
        internal DropDownEdit DStatus;
        internal Button defaultScheme;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            QueryTitle = GetControl<Label>("QueryTitle");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            dataLable = GetControl<HPanel>("dataLable");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stype = GetControl<HPanel>("stype");
            StypeName = GetControl<XWSelectorEdit>("StypeName");
            handlers = GetControl<HPanel>("handlers");
            Handlers = GetControl<XWSelectorEdit>("Handlers");
            splittype = GetControl<HPanel>("splittype");
            SType = GetControl<DropDownEdit>("SType");
            CarNo = GetControl<TextEdit>("CarNo");
            CarName = GetControl<TextEdit>("CarName");
            DStatus = GetControl<DropDownEdit>("DStatus");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            
            // This line reads Action without this; both forms refer to the same inherited
            // property.
            FixedAssetSplitSelectConditionAction action = (FixedAssetSplitSelectConditionAction)Action;
            // Both date editors feed one handler, so DateChange sees either control as the sender
            // and must use it if it needs to tell start from end.
            this.startdate.Change += new EventHandler(action.DateChange);
            this.enddate.Change += new EventHandler(action.DateChange);
            this.StypeName.Change += new EventHandler(action.onchang);
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }

    }
}
