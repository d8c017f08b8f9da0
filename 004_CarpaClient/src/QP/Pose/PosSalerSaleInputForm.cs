/*
 * Fetches the scheme panel and its buttons, a date range, time editors with a TimeEnable checkbox,
 * and four selectors into internal fields. Only after every lookup does it cast the action and
 * subscribe exactly two events: the checkbox click and the confirm button. The date, time and
 * selector controls get no handlers in this method.
 */
using Galbenia.Windows.Controls;
using CarpaClient;
namespace CarpaClient.QP.Pose
{
    public class PosSalerSaleInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal TimeEdit StartTime;
        internal TimeEdit EndTime;
        internal CheckBox TimeEnable;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit posFullName;
        internal XWSelectorEdit EFullName;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            StartDate = GetControl<DateEdit>("StartDate");
            EndDate = GetControl<DateEdit>("EndDate");
            StartTime = GetControl<TimeEdit>("StartTime");
            EndTime = GetControl<TimeEdit>("EndTime");
            // TimeEnable is kept as a field, not a local, so the checkbox stays reachable from the
            // form after setup.
            TimeEnable = GetControl<CheckBox>("TimeEnable");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            posFullName = GetControl<XWSelectorEdit>("posFullName");
            EFullName = GetControl<XWSelectorEdit>("EFullName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is looked up by its generic name and kept only as a local.
            Button btnConfirm = GetControl<Button>("__button1");
            PosSalerSaleInputAction action = (PosSalerSaleInputAction)Action;
            // This subscription must come after the lookup above; subscribing while TimeEnable is
            // still null would throw NullReferenceException.
            TimeEnable.Click += action.doTimeEnableClick;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
