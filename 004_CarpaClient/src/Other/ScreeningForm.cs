// Written after its callers (WarningListAction, DetailedCompareAction, ResultAllocationAction: DoScreening), which read back these controls, and the forms beside it.
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// The screening dialog (筛选): the column to screen by, and one panel of values for the kind
    /// of that column (text, number range, date range, list item, yes/no, date-time range).
    /// </summary>
    public class ScreeningForm : Form
    {
        internal DropDownEdit Columns;
        internal HPanel PValue;
        internal TextEdit Value;
        internal HPanel PNumber;
        internal NumberEdit NumberValue1;
        internal NumberEdit NumberValue2;
        internal HPanel PDate;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal HPanel PEnum;
        internal DropDownEdit EnumValue;
        internal HPanel PBool;
        internal CheckBox TrueCheck;
        internal HPanel PDateTime;
        internal DateEdit StartDateTime;
        internal TimeEdit StartTime;
        internal DateEdit EndDateTime;
        internal TimeEdit EndTime;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Columns = GetControl<DropDownEdit>("Columns");
            PValue = GetControl<HPanel>("PValue");
            Value = GetControl<TextEdit>("Value");
            PNumber = GetControl<HPanel>("PNumber");
            NumberValue1 = GetControl<NumberEdit>("NumberValue1");
            NumberValue2 = GetControl<NumberEdit>("NumberValue2");
            PDate = GetControl<HPanel>("PDate");
            StartDate = GetControl<DateEdit>("StartDate");
            EndDate = GetControl<DateEdit>("EndDate");
            PEnum = GetControl<HPanel>("PEnum");
            EnumValue = GetControl<DropDownEdit>("EnumValue");
            PBool = GetControl<HPanel>("PBool");
            TrueCheck = GetControl<CheckBox>("TrueCheck");
            PDateTime = GetControl<HPanel>("PDateTime");
            StartDateTime = GetControl<DateEdit>("StartDateTime");
            StartTime = GetControl<TimeEdit>("StartTime");
            EndDateTime = GetControl<DateEdit>("EndDateTime");
            EndTime = GetControl<TimeEdit>("EndTime");
            btnOk = GetControl<Button>("btnOk");

            ScreeningAction action = (ScreeningAction)Action;
            // A new column shows the panel of its kind.
            Columns.Change += new EventHandler(action.DoColumnsChange);
            btnOk.Click += new EventHandler(action.DoScreen);
        }
    }
}
