/*
 * Collects the balance-assist condition controls by name and routes three kinds of input to an
 * AcBalanceAssistConditongamlAction. Toggling LevealCheck runs CheckAll, changing either period
 * drop-down runs PeriodChange, and the first unnamed button runs doSubmit. The scheme controls are
 * only stored in fields here.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
    public class AcBalanceAssistConditongamlForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal SpinEdit Leveal;
        internal CheckBox LevealCheck;
        internal DropDownEdit FPeriodStar;
        internal DropDownEdit FPeriodEnd;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            Leveal = GetControl<SpinEdit>("Leveal");
            LevealCheck = GetControl<CheckBox>("LevealCheck");
            FPeriodStar = GetControl<DropDownEdit>("FPeriodStar");
            FPeriodEnd = GetControl<DropDownEdit>("FPeriodEnd");
            defaultScheme = GetControl<Button>("defaultScheme");
            AcBalanceAssistConditongamlAction action = (AcBalanceAssistConditongamlAction)Action;
			LevealCheck.Change += action.CheckAll;
			FPeriodStar.Change += action.PeriodChange;
			// FPeriodStar and FPeriodEnd share PeriodChange, so an edit to either end of the
			// period range runs the same handler.
			FPeriodEnd.Change += action.PeriodChange;
			GetControl<Button>("__button1").Click += action.doSubmit;
        }
    }
}
