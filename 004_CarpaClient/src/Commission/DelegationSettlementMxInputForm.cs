/*
 * Holds a scheme panel with its own grid and buttons, a date range, several XWSelectorEdit pickers
 * inside panels and a settlement-type radio list, all exposed as internal fields. Only __button1
 * gets a handler in this method, and it routes to DelegationSettlementMxInputAction.doConfirm. The
 * other buttons, saveAsScheme, delectScheme, showScheme and defaultScheme, are looked up but
 * receive no subscription here.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Commission
{
    public class DelegationSettlementMxInputForm : Form
    {
        #region 设计器生成的代码
        /// <summary>
        /// Each panel is fetched separately from the editor inside it, so other code in the
        /// assembly can reach a panel without going through its editor.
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
        internal HPanel billcodePanel;
        internal HPanel btypePanel;
        internal XWSelectorEdit btypeFullName;
        internal HPanel ktypePanel;
        /// <summary>
        /// ptypecategory is paired with ktypePanel, and pttypeFullName with ptypePanel, because
        /// GetControl matches only the key strings used here.
        /// </summary>
        internal XWSelectorEdit ptypecategory;
        internal HPanel ptypePanel;
        internal XWSelectorEdit pttypeFullName;
        internal RadioButtonList settlementtype;
        internal Button defaultScheme;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.schemePanel = this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");

            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");

            this.delectScheme = this.GetControl<Button>("delectScheme");

            this.showScheme = this.GetControl<SpeedButton>("showScheme");

            // startdate and enddate are independent DateEdit fields, and nothing in this method
            // checks that one comes before the other.
            this.startdate = this.GetControl<DateEdit>("startdate");

            this.enddate = this.GetControl<DateEdit>("enddate");

            this.stypePanel = this.GetControl<HPanel>("stypePanel");

            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");

            this.billcodePanel = this.GetControl<HPanel>("billcodePanel");

            this.btypePanel = this.GetControl<HPanel>("btypePanel");

            this.btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");

            this.ktypePanel = this.GetControl<HPanel>("ktypePanel");

            this.ptypecategory = this.GetControl<XWSelectorEdit>("ptypecategory");

            this.ptypePanel = this.GetControl<HPanel>("ptypePanel");

            this.pttypeFullName = this.GetControl<XWSelectorEdit>("pttypeFullName");

            this.settlementtype = this.GetControl<RadioButtonList>("settlementtype");

            this.defaultScheme = this.GetControl<Button>("defaultScheme");

            Button __button1 = this.GetControl<Button>("__button1");

            // None of the lookups above depend on the action; the cast is needed only for the
            // single subscription below.
            var action = (DelegationSettlementMxInputAction)this.Action;

            __button1.Click += action.doConfirm;

        }
        #endregion
    }
}
