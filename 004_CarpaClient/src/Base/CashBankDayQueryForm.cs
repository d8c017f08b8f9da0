/*
 * Resolves the cash/bank day query form's scheme controls, date range editors and selector editors
 * into fields, then hooks the bill type selector and the OK button to CashBankDayQueryAction. Only
 * BillType gets selector events: its button click goes to doBillSelect and its SelectorSelected
 * event goes to doBillSelectSelected. The date editors, the XWSelectorEdit fields and the scheme
 * buttons get no handlers in this method.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class CashBankDayQueryForm : Form {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal XWSelectorEdit StypeName;
        internal XWSelectorEdit BTypeid;
        internal XWSelectorEdit ETypeid;
        internal XWSelectorEdit DTypeid;
        /// <summary>
        /// A plain SelectorEdit, unlike the neighbouring XWSelectorEdit fields, and the only
        /// selector wired below.
        /// </summary>
        internal SelectorEdit BillType;
        internal XWSelectorEdit ATypeid;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction() {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            StartDate = GetControl<DateEdit>("StartDate");
            EndDate = GetControl<DateEdit>("EndDate");
            StypeName = GetControl<XWSelectorEdit>("StypeName");
            BTypeid = GetControl<XWSelectorEdit>("BTypeid");
            ETypeid = GetControl<XWSelectorEdit>("ETypeid");
            DTypeid = GetControl<XWSelectorEdit>("DTypeid");
            BillType = GetControl<SelectorEdit>("BillType");
            ATypeid = GetControl<XWSelectorEdit>("ATypeid");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            CashBankDayQueryAction action = (CashBankDayQueryAction)Action;
            // All lookups finish before this point; subscribing through a field that is still null
            // would throw a NullReferenceException.
            BillType.ButtonClick += action.doBillSelect;
            BillType.SelectorSelected += action.doBillSelectSelected;
            btnOk.Click += action.doConfirm;
        }
    }
}
