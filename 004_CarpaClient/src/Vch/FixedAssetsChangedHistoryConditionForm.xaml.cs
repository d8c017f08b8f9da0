/*
 * Builds a query-condition form for fixed-asset change history. The form has scheme controls,
 * three change-type check boxes, two start/end date pairs, and Card and EType selectors.
 * InitializeAction binds each named control to a field, but only btnOk gets a handler, which sends
 * the confirm click to FixedAssetsChangedHistoryConditionAction.doConfirm.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;

    public class FixedAssetsChangedHistoryConditionForm : Form
    {
        /// <summary>
        /// The scheme panel and grid, and the saveAsScheme, delectScheme, showScheme and
        /// defaultScheme buttons, get no handlers in this class.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal CheckBox dChangeType;
        internal CheckBox pChangeType;
        internal CheckBox zChangeType;
        /// <summary>
        /// There are two start/end pairs, each made of separate DateEdit controls; this class reads
        /// none of their values.
        /// </summary>
        internal DateEdit Start_O_Date;
        internal DateEdit End_O_Date;
        internal DateEdit Start_B_Date;
        internal DateEdit End_B_Date;
        internal XWSelectorEdit Card;
        internal XWSelectorEdit EType;
        internal Button defaultScheme;
        internal Button btnOk;

        public FixedAssetsChangedHistoryConditionForm()
        {
        }

        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.dChangeType = this.GetControl<CheckBox>("dChangeType");
            this.pChangeType = this.GetControl<CheckBox>("pChangeType");
            this.zChangeType = this.GetControl<CheckBox>("zChangeType");
            this.Start_O_Date = this.GetControl<DateEdit>("Start_O_Date");
            this.End_O_Date = this.GetControl<DateEdit>("End_O_Date");
            this.Start_B_Date = this.GetControl<DateEdit>("Start_B_Date");
            this.End_B_Date = this.GetControl<DateEdit>("End_B_Date");
            this.Card = this.GetControl<XWSelectorEdit>("Card");
            this.EType = this.GetControl<XWSelectorEdit>("EType");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");

            // The cast is needed only to reach doConfirm; an Action of any other type makes it
            // throw InvalidCastException.
            FixedAssetsChangedHistoryConditionAction action = (FixedAssetsChangedHistoryConditionAction)this.Action;
            this.btnOk.Click += action.doConfirm;
        }
    }
}
