/*
 * Wires the combination promotion bill form to its action object. InitializeAction first fetches
 * each field's control, because the subscriptions that follow dereference those fields, and then
 * attaches the action's handlers. Twelve header editors, including name, number, dates, times,
 * Etype, Summary and the month value dropdowns, share one generic change handler. The type
 * dropdowns, the DayWeek and month mode selectors, the weekday checkboxes and the grids get their
 * own handlers. Toolbar buttons and hotkeys for the forward, next and code view bills route to the
 * same handlers, so keyboard and mouse take one path.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.OtherBill
{
    public class BillPosCombPromoForm : Form
    {
        internal Label PageTitle;
        /// <summary>
        /// limit and limittype are hidden fields that are only looked up here; no event is attached
        /// to them in InitializeAction.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        internal Hotkey KeyIns;
        internal Hotkey KeyCtrlShiftL;
        internal Hotkey KeyCtrlShiftN;
        internal Hotkey KeyCtrlD;
        internal GraspTextEdit PromoName;
        internal GraspDateEdit InputDate;
        internal GraspTextEdit PromoNumber;
        internal DropDownEdit Ktype;
        internal DropDownEdit VType;
        internal GraspDateEdit StartDate;
        internal GraspDateEdit EndDate;
        internal GraspXWSelectorEdit Etype;
        internal RadioButtonList DayWeek;
        internal VPanel DayWeekPanel;
        internal HPanel Week;
        internal CheckBox Sunday;
        internal CheckBox Monday;
        internal CheckBox Tuesday;
        internal CheckBox Wednesday;
        internal CheckBox Thursday;
        internal CheckBox Friday;
        internal CheckBox Saturday;
        internal HPanel Month;
        internal RadioButton MonthDay;
        internal DropDownEdit MonthDayValue;
        internal RadioButton MonthWeek;
        internal DropDownEdit MonthWeekValueWeek;
        internal DropDownEdit MonthWeekValueDay;
        internal GraspTimeEdit StartTime;
        internal GraspTimeEdit EndTime;
        internal TextEdit Summary;
        internal CheckBox IsAlone;
        internal AlsaLixageButton ForwardBill;
        internal AlsaLixageButton NextBill;
        internal AlsaLixageButton ViewCodeBill;
        internal AlsaLixageButton PtypeDetail;
        internal AlsaLixageButton EmployDetail;
        internal PageControl pageControl;
        internal VPanel GridPanle;
        internal XWGrid GridUp;
        internal XWGrid Grid;
        internal TabPage TabKT;
        internal GraspGrid Grid_KT;
        internal TabPage TabVT;
        internal GraspGrid Grid_VT;
        internal GraspButton DelVT;
        internal GraspButton Audit;
        internal TextLabel AuditName;
        internal GraspButton Stop;
        internal TextLabel StopName;
        internal GraspButton Help;
        internal GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspCancelButton Close;

        protected override void InitializeAction()
        {
            // The hotkey registered as __hotkey1 is held only in a local: apart from wiring its
            // Execute event to DoKeyCtrlU, nothing in this class refers to it again.
            Hotkey keyCtrlU = GetControl<Hotkey>("__hotkey1");
            PageTitle = GetControl<Label>("PageTitle");
            limit = GetControl<HiddenField>("limit");
            limittype = GetControl<HiddenField>("limittype");
            KeyIns = GetControl<Hotkey>("KeyIns");
            KeyCtrlShiftL = GetControl<Hotkey>("KeyCtrlShiftL");
            KeyCtrlShiftN = GetControl<Hotkey>("KeyCtrlShiftN");
            KeyCtrlD = GetControl<Hotkey>("KeyCtrlD");
            PromoName = GetControl<GraspTextEdit>("PromoName");
            InputDate = GetControl<GraspDateEdit>("InputDate");
            PromoNumber = GetControl<GraspTextEdit>("PromoNumber");
            Ktype = GetControl<DropDownEdit>("Ktype");
            VType = GetControl<DropDownEdit>("VType");
            StartDate = GetControl<GraspDateEdit>("StartDate");
            EndDate = GetControl<GraspDateEdit>("EndDate");
            Etype = GetControl<GraspXWSelectorEdit>("Etype");
            DayWeek = GetControl<RadioButtonList>("DayWeek");
            DayWeekPanel = GetControl<VPanel>("DayWeekPanel");
            Week = GetControl<HPanel>("Week");
            Sunday = GetControl<CheckBox>("Sunday");
            Monday = GetControl<CheckBox>("Monday");
            Tuesday = GetControl<CheckBox>("Tuesday");
            Wednesday = GetControl<CheckBox>("Wednesday");
            Thursday = GetControl<CheckBox>("Thursday");
            Friday = GetControl<CheckBox>("Friday");
            Saturday = GetControl<CheckBox>("Saturday");
            Month = GetControl<HPanel>("Month");
            MonthDay = GetControl<RadioButton>("MonthDay");
            MonthDayValue = GetControl<DropDownEdit>("MonthDayValue");
            MonthWeek = GetControl<RadioButton>("MonthWeek");
            MonthWeekValueWeek = GetControl<DropDownEdit>("MonthWeekValueWeek");
            MonthWeekValueDay = GetControl<DropDownEdit>("MonthWeekValueDay");
            StartTime = GetControl<GraspTimeEdit>("StartTime");
            EndTime = GetControl<GraspTimeEdit>("EndTime");
            Summary = GetControl<TextEdit>("Summary");
            IsAlone = GetControl<CheckBox>("IsAlone");
            ForwardBill = GetControl<AlsaLixageButton>("ForwardBill");
            NextBill = GetControl<AlsaLixageButton>("NextBill");
            ViewCodeBill = GetControl<AlsaLixageButton>("ViewCodeBill");
            PtypeDetail = GetControl<AlsaLixageButton>("PtypeDetail");
            EmployDetail = GetControl<AlsaLixageButton>("EmployDetail");
            pageControl = GetControl<PageControl>("pageControl");
            GridPanle = GetControl<VPanel>("GridPanle");
            GridUp = GetControl<XWGrid>("GridUp");
            Grid = GetControl<XWGrid>("Grid");
            TabKT = GetControl<TabPage>("TabKT");
            Grid_KT = GetControl<GraspGrid>("Grid_KT");
            TabVT = GetControl<TabPage>("TabVT");
            Grid_VT = GetControl<GraspGrid>("Grid_VT");
            DelVT = GetControl<GraspButton>("DelVT");
            Audit = GetControl<GraspButton>("Audit");
            AuditName = GetControl<TextLabel>("AuditName");
            Stop = GetControl<GraspButton>("Stop");
            StopName = GetControl<TextLabel>("StopName");
            Help = GetControl<GraspButton>("Help");
            Print = GetControl<GraspXWPrintButton>("Print");
            PrintReport = GetControl<ReportAction>("PrintReport");
            Close = GetControl<GraspCancelButton>("Close");
            // The explicit cast throws InvalidCastException if the form's Action is any other
            // type, before any handler is attached.
            BillPosCombPromoAction action = (BillPosCombPromoAction)Action;
            // Loading goes to DoFormLoading; the Closing handler receives a CancelEventArgs, whose
            // Cancel flag lets it ask to keep the form open.
            Loading += action.DoFormLoading;
            Closing += new EventHandler<CancelEventArgs>(action.DoFormCloseing);
            keyCtrlU.Execute += action.DoKeyCtrlU;
            KeyIns.Execute += action.DoKeyInsert;
            // The KeyCtrlShiftL, KeyCtrlShiftN and KeyCtrlD hotkeys share handlers with the
            // ForwardBill, NextBill and ViewCodeBill buttons below, so a change to one of those
            // handlers affects both the key and the click.
            KeyCtrlShiftL.Execute += action.DoForwardBillClick;
            KeyCtrlShiftN.Execute += action.DoNextBillClick;
            KeyCtrlD.Execute += action.DoViewCodeBillClick;
            // DoPromoNameChange acts as the common change handler for twelve editors, not just
            // PromoName; whatever it does also runs on edits to the dates, times, Etype, the month
            // value dropdowns and Summary.
            PromoName.Change += action.DoPromoNameChange;
            InputDate.Change += action.DoPromoNameChange;
            PromoNumber.Change += action.DoPromoNameChange;
            // Ktype and VType have dedicated handlers, unlike the month value dropdowns further
            // down.
            Ktype.Change += action.DoKtypeChange;
            VType.Change += action.DoVTypeChange;
            StartDate.Change += action.DoPromoNameChange;
            EndDate.Change += action.DoPromoNameChange;
            Etype.Change += action.DoPromoNameChange;
            // Switching the DayWeek radio list goes to DoDayWeekChange, separate from the per-day
            // handler below.
            DayWeek.Change += action.DoDayWeekChange;
            // All seven weekday checkboxes share DoWeekChange, and IsAlone joins them further
            // down, so the same handler runs for any of these eight boxes.
            Sunday.Change += action.DoWeekChange;
            Monday.Change += action.DoWeekChange;
            Tuesday.Change += action.DoWeekChange;
            Wednesday.Change += action.DoWeekChange;
            Thursday.Change += action.DoWeekChange;
            Friday.Change += action.DoWeekChange;
            Saturday.Change += action.DoWeekChange;
            // The MonthDay and MonthWeek radio buttons each have their own handler, while the
            // dropdowns holding their values use the generic change handler.
            MonthDay.Change += action.DoMonthDayChange;
            MonthDayValue.Change += action.DoPromoNameChange;
            MonthWeek.Change += action.DoMonthWeekChange;
            MonthWeekValueWeek.Change += action.DoPromoNameChange;
            MonthWeekValueDay.Change += action.DoPromoNameChange;
            StartTime.Change += action.DoPromoNameChange;
            EndTime.Change += action.DoPromoNameChange;
            Summary.Change += action.DoPromoNameChange;
            // IsAlone reuses the weekday handler rather than the generic one.
            IsAlone.Change += action.DoWeekChange;
            ForwardBill.Click += action.DoForwardBillClick;
            NextBill.Click += action.DoNextBillClick;
            ViewCodeBill.Click += action.DoViewCodeBillClick;
            PtypeDetail.Click += action.DoPtypeDetailClick;
            EmployDetail.Click += action.DoEmployDetailClick;
            // GridUp and Grid both report content changes to DoGridChanged; only Grid also sends
            // selection and begin-edit events to the action.
            GridUp.Change += action.DoGridChanged;
            Grid.SelectionChanged += action.DoSelectionChanged;
            Grid.CellBeginEdit += action.DoCellBeginEdit;
            Grid.Change += action.DoGridChanged;
            // Audit, Stop and Help are the last buttons wired here; Print, DelVT and Close get no
            // handler in this method.
            Audit.Click += action.DoAuditClick;
            Stop.Click += action.DoStopClick;
            Help.Click += action.DoHelp;
        }

        public BillPosCombPromoForm()
        {

        }
    }
}
