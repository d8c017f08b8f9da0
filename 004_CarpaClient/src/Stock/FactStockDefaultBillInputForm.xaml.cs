/*
 * Sets up a stock bill query input form: InitializeAction stores scheme controls, a date range,
 * type selectors and an audit-state dropdown in internal fields, then routes four events to a
 * FactStockDefaultBillInputAction. Only the form's Loaded event, billTypeName's Change and
 * LostFocus, and btnOk's Click get handlers. The other fields are internal, so code in the same
 * assembly can still reach them. The fields must be assigned before the subscriptions, since those
 * read billTypeName and btnOk.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;

    public class FactStockDefaultBillInputForm : Form
    {
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit billTypeName;
        internal XWSelectorEdit InOutStockName;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit etype;
        internal XWSelectorEdit outktype;
        internal XWSelectorEdit inktype;
        internal DropDownEdit AudState;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.lblReport = base.GetControl<Label>("lblReport");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.billTypeName = base.GetControl<XWSelectorEdit>("billTypeName");
            this.InOutStockName = base.GetControl<XWSelectorEdit>("InOutStockName");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.etype = base.GetControl<XWSelectorEdit>("etype");
            this.outktype = base.GetControl<XWSelectorEdit>("outktype");
            this.inktype = base.GetControl<XWSelectorEdit>("inktype");
            this.AudState = base.GetControl<DropDownEdit>("AudState");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            FactStockDefaultBillInputAction action = (FactStockDefaultBillInputAction) base.Action;
            // doFormLoaded is tied to the form's own Loaded event, not to any control.
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            // billTypeName reports to two handlers, doChange on Change and doLostFocus on
            // LostFocus, so both can run during a single edit of the selector.
            this.billTypeName.Change += new System.EventHandler(action.doChange);
            this.billTypeName.LostFocus += new System.EventHandler(action.doLostFocus);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
