/*
 * Looks up the commission-query input controls by name into internal fields, then connects the
 * form's OK button to CommissionQueryInputAction.doConfirm. Every field is assigned before the
 * handler is attached, so each one is already filled by the time doConfirm can run. The OK button
 * is fetched only to attach that handler and is not kept in a field.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.AdvancedCommission
{
    public class CommissionQueryInputForm : Form
    {
        internal Label lbltitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit Scheme;
        internal XWSelectorEdit Checke;
        internal XWSelectorEdit Checker;
        internal XWSelectorEdit Poster;
        internal HPanel voucherPanel;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            lbltitle = GetControl<Label>("lbltitle");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stypePanel = GetControl<HPanel>("stypePanel");
            Stype = GetControl<XWSelectorEdit>("Stype");
            Scheme = GetControl<XWSelectorEdit>("Scheme");
            Checke = GetControl<XWSelectorEdit>("Checke");
            Checker = GetControl<XWSelectorEdit>("Checker");
            Poster = GetControl<XWSelectorEdit>("Poster");
            voucherPanel = GetControl<HPanel>("voucherPanel");
            defaultScheme = GetControl<Button>("defaultScheme");
            
            // If Action is not a CommissionQueryInputAction, this cast throws InvalidCastException
            // and doConfirm is never attached, which leaves the OK button with no effect.
            CommissionQueryInputAction action = (CommissionQueryInputAction)Action;
			GetControl<OkButton>("__okButton1").Click += action.doConfirm;
        }
    }
}
