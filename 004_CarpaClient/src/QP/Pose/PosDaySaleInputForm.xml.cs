/*
 * Looks up this input form's controls and stores them in internal fields. They are a scheme panel
 * and grid with save, delete and show buttons, start and end dates and times, four selector edits
 * and three checkboxes. In this method only two events are wired: the TimeEnable checkbox click
 * and the confirm button click, both handled by PosDaySaleInputAction. All other controls are only
 * looked up and stored.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public class PosDaySaleInputForm : Form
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
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit posFullName;
        internal CheckBox CheckRetail;
        internal CheckBox CheckRetailBack;
        internal CheckBox CheckPosBill;
        internal Button defaultScheme;

        public PosDaySaleInputForm()
        {
        }

        /// <summary>
        /// The constructor assigns nothing, so every field is null until this method has run.
        /// </summary>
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
            TimeEnable = GetControl<CheckBox>("TimeEnable");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            posFullName = GetControl<XWSelectorEdit>("posFullName");
            CheckRetail = GetControl<CheckBox>("CheckRetail");
            CheckRetailBack = GetControl<CheckBox>("CheckRetailBack");
            CheckPosBill = GetControl<CheckBox>("CheckPosBill");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button has only the name "__button1". It is held in a local and reached
            // solely through its Click handler.
            Button confirmButton = GetControl<Button>("__button1");

            PosDaySaleInputAction mAction = (PosDaySaleInputAction)Action;

            // This handler is attached after every lookup, so all fields above are already set by
            // the time it can fire.
            this.TimeEnable.Click += mAction.doTimeEnableClick;
            confirmButton.Click += mAction.doConfirm;
        }
    }
}
