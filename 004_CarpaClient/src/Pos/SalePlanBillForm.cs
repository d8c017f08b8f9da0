/*
 * Connects a form with panels, date and price-type editors and month-setting controls to its
 * SalePlanBillAction. InitializeAction looks up two panels, date editors, drop-downs, selectors, a
 * radio list, a check box list and two radio buttons by name, and keeps all of them in internal
 * properties. Three events are hooked: a change of DateTimeType calls DateTimeTypeChang, and a
 * click on either MonthDay or MonthWeek calls SetMonthType. No button is looked up here.
 */
namespace CarpaClient.Pos
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class SalePlanBillForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.vSalePlanHead = base.GetControl<VPanel>("vSalePlanHead");
            this.inputdate = base.GetControl<DateEdit>("inputdate");
            this.priceType = base.GetControl<DropDownEdit>("priceType");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.inputName = base.GetControl<XWSelectorEdit>("inputName");
            this.DateTimeType = base.GetControl<RadioButtonList>("DateTimeType");
            this.WeekDays = base.GetControl<CheckBoxList>("WeekDays");
            this.setmonth = base.GetControl<HPanel>("setmonth");
            // SetMonthType is attached to both MonthDay and MonthWeek below, so one method serves
            // either click and the sender argument is what distinguishes them.
            this.MonthDay = base.GetControl<RadioButton>("MonthDay");
            this.MonthDaySelect = base.GetControl<DropDownEdit>("MonthDaySelect");
            this.MonthWeek = base.GetControl<RadioButton>("MonthWeek");
            this.MonthWeekSelect = base.GetControl<DropDownEdit>("MonthWeekSelect");
            this.MonthWeekDaySelect = base.GetControl<DropDownEdit>("MonthWeekDaySelect");
            this.condition = base.GetControl<VPanel>("condition");
            SalePlanBillAction owner = (SalePlanBillAction) base.Action;
            // DateTimeType is the only control whose Change event is used; the other editors and
            // lists get no handler here.
            this.DateTimeType.Change += new EventHandler(owner.DateTimeTypeChang);
            this.MonthDay.Click += new EventHandler(owner.SetMonthType);
            this.MonthWeek.Click += new EventHandler(owner.SetMonthType);
        }

        internal VPanel vSalePlanHead { get; set; }
        internal DateEdit inputdate { get; set; }
        internal DropDownEdit priceType { get; set; }
        internal DateEdit startdate { get; set; }
        internal DateEdit enddate { get; set; }
        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit inputName { get; set; }
        internal RadioButtonList DateTimeType { get; set; }
        internal CheckBoxList WeekDays { get; set; }
        internal HPanel setmonth { get; set; }
        internal RadioButton MonthDay { get; set; }
        internal DropDownEdit MonthDaySelect { get; set; }
        internal RadioButton MonthWeek { get; set; }
        internal DropDownEdit MonthWeekSelect { get; set; }
        internal DropDownEdit MonthWeekDaySelect { get; set; }
        internal VPanel condition { get; set; }
    }
}
