/*
 * Looks up every control of a promotion bill form by name into internal fields, then wires their
 * events to a BillPosFullPromoAction, which carries the behaviour. Most plain field edits, from
 * the name and dates through the time range and summary, feed one shared DoPromoNameChange
 * handler. The weekday boxes, the three option check boxes, the three scope radio buttons and the
 * two totals each share a handler within their group. Three hotkeys reuse the handlers of the
 * navigation buttons, so a key press and a click run the same code. All lookups run before any
 * subscription, because each field stays null until it is assigned.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.OtherBill
{
    public class BillPosFullPromoForm  : Form
    {
        /// <summary>
        /// The page title label and the two hidden fields below are only looked up; this method
        /// attaches no event to them.
        /// </summary>
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        /// <summary>
        /// Each hotkey raises Execute rather than Click. Three of them share a handler with a
        /// navigation button, and KeyIns has a handler of its own.
        /// </summary>
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftL;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftN;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlD;
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        internal GraspControls.GraspTextEdit PromoName;
        internal GraspControls.GraspDateEdit InputDate;
        internal GraspControls.GraspTextEdit PromoNumber;
        /// <summary>
        /// Ktype and VType each have a dedicated change handler instead of the shared
        /// DoPromoNameChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Ktype;
        internal Galbenia.Windows.Controls.DropDownEdit VType;
        internal GraspControls.GraspDateEdit StartDate;
        internal GraspControls.GraspDateEdit EndDate;
        internal GraspControls.GraspXWSelectorEdit Etype;
        /// <summary>
        /// DayWeek is a radio list with its own handler. The DayWeekPanel, Week and Month panels
        /// that follow get no handler.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList DayWeek;
        internal Galbenia.Windows.Controls.VPanel DayWeekPanel;
        internal Galbenia.Windows.Controls.HPanel Week;
        /// <summary>
        /// The seven weekday check boxes all report to DoWeekChange, so toggling any day runs that
        /// one handler.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Sunday;
        internal Galbenia.Windows.Controls.CheckBox Monday;
        internal Galbenia.Windows.Controls.CheckBox Tuesday;
        internal Galbenia.Windows.Controls.CheckBox Wednesday;
        internal Galbenia.Windows.Controls.CheckBox Thursday;
        internal Galbenia.Windows.Controls.CheckBox Friday;
        internal Galbenia.Windows.Controls.CheckBox Saturday;
        internal Galbenia.Windows.Controls.HPanel Month;
        /// <summary>
        /// MonthDay and MonthWeek each have their own handler, while the value dropdowns beside
        /// them feed the shared DoPromoNameChange.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton MonthDay;
        internal Galbenia.Windows.Controls.DropDownEdit MonthDayValue;
        internal Galbenia.Windows.Controls.RadioButton MonthWeek;
        internal Galbenia.Windows.Controls.DropDownEdit MonthWeekValueWeek;
        internal Galbenia.Windows.Controls.DropDownEdit MonthWeekValueDay;
        internal GraspControls.GraspTimeEdit StartTime;
        internal GraspControls.GraspTimeEdit EndTime;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        /// <summary>
        /// IsAlone, IsRepeatUse and IsSaleBillUsable share DoBtypeChange.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IsAlone;
        internal Galbenia.Windows.Controls.CheckBox IsRepeatUse;
        internal Galbenia.Windows.Controls.CheckBox IsSaleBillUsable;
        /// <summary>
        /// These five link buttons each get a distinct Click handler. ForwardBill, NextBill and
        /// ViewCodeBill also share theirs with a hotkey.
        /// </summary>
        internal GraspControls.AlsaLixageButton ForwardBill;
        internal GraspControls.AlsaLixageButton NextBill;
        internal GraspControls.AlsaLixageButton ViewCodeBill;
        internal GraspControls.AlsaLixageButton PtypeDetail;
        internal GraspControls.AlsaLixageButton EmployDetail;
        internal GraspControls.GraspDropDownEdit PromoPattern;
        /// <summary>
        /// Bill, Goods and RbBind share rbAllClick, attached to their Change events rather than to
        /// a click.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton Bill;
        internal Galbenia.Windows.Controls.RadioButton Goods;
        internal Galbenia.Windows.Controls.RadioButton RbBind;
        /// <summary>
        /// Total and UseValueTotal share DoTotalChange. BrLabel1 and BrLabel2 beside them get no
        /// handler.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Total;
        internal Galbenia.Windows.Controls.Label BrLabel1;
        internal Galbenia.Windows.Controls.NumberEdit UseValueTotal;
        internal Galbenia.Windows.Controls.Label BrLabel2;
        /// <summary>
        /// Of the controls from here through Grid_VT, only Grid and Grid2 are wired. The page
        /// control, panels, tabs, Grid_MESZ, GridUp, Grid_KT and Grid_VT are only looked up.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl pageControl;
        internal Galbenia.Windows.Controls.VPanel GridPanle;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspGrid Grid2;
        internal GraspControls.GraspGrid Grid_MESZ;
        internal GraspControls.GraspGrid GridUp;
        internal Galbenia.Windows.Controls.TabPage TabKT;
        internal GraspControls.GraspGrid Grid_KT;
        internal Galbenia.Windows.Controls.TabPage TabVT;
        internal GraspControls.GraspGrid Grid_VT;
        /// <summary>
        /// DelVT, AuditName, StopName, Print, PrintReport and Close are looked up but not wired in
        /// this method. Audit, Stop and Help are wired.
        /// </summary>
        internal GraspControls.GraspButton DelVT;
        internal GraspControls.GraspButton Audit;
        internal Galbenia.Windows.Controls.TextLabel AuditName;
        internal GraspControls.GraspButton Stop;
        internal Galbenia.Windows.Controls.TextLabel StopName;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;

        #region InitializeAction
        /// <summary>
        /// The name lookups must come first and the subscriptions after, or the += lines would
        /// dereference null fields. Each += adds a handler, so this method must run once; a second
        /// run would attach every handler twice.
        /// </summary>
        protected override void InitializeAction()
        {
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            limit = GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            limittype = GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            KeyCtrlShiftL = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftL");
            KeyCtrlShiftN = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftN");
            KeyCtrlD = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlD");
            KeyIns = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            PromoName = GetControl<GraspControls.GraspTextEdit>("PromoName");
            InputDate = GetControl<GraspControls.GraspDateEdit>("InputDate");
            PromoNumber = GetControl<GraspControls.GraspTextEdit>("PromoNumber");
            Ktype = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Ktype");
            VType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("VType");
            StartDate = GetControl<GraspControls.GraspDateEdit>("StartDate");
            EndDate = GetControl<GraspControls.GraspDateEdit>("EndDate");
            Etype = GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            DayWeek = GetControl<Galbenia.Windows.Controls.RadioButtonList>("DayWeek");
            DayWeekPanel = GetControl<Galbenia.Windows.Controls.VPanel>("DayWeekPanel");
            Week = GetControl<Galbenia.Windows.Controls.HPanel>("Week");
            Sunday = GetControl<Galbenia.Windows.Controls.CheckBox>("Sunday");
            Monday = GetControl<Galbenia.Windows.Controls.CheckBox>("Monday");
            Tuesday = GetControl<Galbenia.Windows.Controls.CheckBox>("Tuesday");
            Wednesday = GetControl<Galbenia.Windows.Controls.CheckBox>("Wednesday");
            Thursday = GetControl<Galbenia.Windows.Controls.CheckBox>("Thursday");
            Friday = GetControl<Galbenia.Windows.Controls.CheckBox>("Friday");
            Saturday = GetControl<Galbenia.Windows.Controls.CheckBox>("Saturday");
            Month = GetControl<Galbenia.Windows.Controls.HPanel>("Month");
            MonthDay = GetControl<Galbenia.Windows.Controls.RadioButton>("MonthDay");
            MonthDayValue = GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthDayValue");
            MonthWeek = GetControl<Galbenia.Windows.Controls.RadioButton>("MonthWeek");
            MonthWeekValueWeek = GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthWeekValueWeek");
            MonthWeekValueDay = GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthWeekValueDay");
            StartTime = GetControl<GraspControls.GraspTimeEdit>("StartTime");
            EndTime = GetControl<GraspControls.GraspTimeEdit>("EndTime");
            Summary = GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            IsAlone = GetControl<Galbenia.Windows.Controls.CheckBox>("IsAlone");
            IsRepeatUse = GetControl<Galbenia.Windows.Controls.CheckBox>("IsRepeatUse");
            IsSaleBillUsable = GetControl<Galbenia.Windows.Controls.CheckBox>("IsSaleBillUsable");
            ForwardBill = GetControl<GraspControls.AlsaLixageButton>("ForwardBill");
            NextBill = GetControl<GraspControls.AlsaLixageButton>("NextBill");
            ViewCodeBill = GetControl<GraspControls.AlsaLixageButton>("ViewCodeBill");
            PtypeDetail = GetControl<GraspControls.AlsaLixageButton>("PtypeDetail");
            EmployDetail = GetControl<GraspControls.AlsaLixageButton>("EmployDetail");
            PromoPattern = GetControl<GraspControls.GraspDropDownEdit>("PromoPattern");
            // The this. qualifier marks the field explicitly, since Bill is also a segment of the
            // enclosing namespace name.
            this.Bill = GetControl<Galbenia.Windows.Controls.RadioButton>("Bill");
            Goods = GetControl<Galbenia.Windows.Controls.RadioButton>("Goods");
            RbBind = GetControl<Galbenia.Windows.Controls.RadioButton>("RbBind");
            Total = GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            BrLabel1 = GetControl<Galbenia.Windows.Controls.Label>("BrLabel1");
            UseValueTotal = GetControl<Galbenia.Windows.Controls.NumberEdit>("UseValueTotal");
            BrLabel2 = GetControl<Galbenia.Windows.Controls.Label>("BrLabel2");
            pageControl = GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            GridPanle = GetControl<Galbenia.Windows.Controls.VPanel>("GridPanle");
            Grid = GetControl<GraspControls.GraspGrid>("Grid");
            Grid2 = GetControl<GraspControls.GraspGrid>("Grid2");
            Grid_MESZ = GetControl<GraspControls.GraspGrid>("Grid_MESZ");
            GridUp = GetControl<GraspControls.GraspGrid>("GridUp");
            TabKT = GetControl<Galbenia.Windows.Controls.TabPage>("TabKT");
            Grid_KT = GetControl<GraspControls.GraspGrid>("Grid_KT");
            TabVT = GetControl<Galbenia.Windows.Controls.TabPage>("TabVT");
            Grid_VT = GetControl<GraspControls.GraspGrid>("Grid_VT");
            DelVT = GetControl<GraspControls.GraspButton>("DelVT");
            Audit = GetControl<GraspControls.GraspButton>("Audit");
            AuditName = GetControl<Galbenia.Windows.Controls.TextLabel>("AuditName");
            Stop = GetControl<GraspControls.GraspButton>("Stop");
            StopName = GetControl<Galbenia.Windows.Controls.TextLabel>("StopName");
            Help = GetControl<GraspControls.GraspButton>("Help");
            Print = GetControl<GraspControls.GraspXWPrintButton>("Print");
            PrintReport = GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            Close = GetControl<GraspControls.GraspCancelButton>("Close");

            // The explicit cast throws InvalidCastException if Action is of another type. If
            // Action is null, the cast yields null and the first handler attachment below throws
            // NullReferenceException.
            var action = (BillPosFullPromoAction)(this.Action);
            // The form-level Loading and Closing events are wired before any control event.
            this.Loading += action.DoFormLoading;
            this.Closing += action.DoFormCloseing;
            // Each of these three hotkeys shares its handler with the matching button further
            // down; for example, KeyCtrlShiftL runs the same DoForwardBillClick as ForwardBill.
            this.KeyCtrlShiftL.Execute += action.DoForwardBillClick;
            this.KeyCtrlShiftN.Execute += action.DoNextBillClick;
            this.KeyCtrlD.Execute += action.DoViewCodeBillClick;
            this.KeyIns.Execute += action.DoKeyInsert;
            // Twelve controls attach DoPromoNameChange, from PromoName here through Summary, so an
            // edit in any of them runs the same code.
            this.PromoName.Change += action.DoPromoNameChange;
            this.InputDate.Change += action.DoPromoNameChange;
            this.PromoNumber.Change += action.DoPromoNameChange;
            this.Ktype.Change += action.DoKtypeChange;
            this.VType.Change += action.DoVTypeChange;
            this.StartDate.Change += action.DoPromoNameChange;
            this.EndDate.Change += action.DoPromoNameChange;
            this.Etype.Change += action.DoPromoNameChange;
            // Only the DayWeek choice has DoDayWeekChange; the panels it sits beside take no
            // events.
            this.DayWeek.Change += action.DoDayWeekChange;
            this.Sunday.Change += action.DoWeekChange;
            this.Monday.Change += action.DoWeekChange;
            this.Tuesday.Change += action.DoWeekChange;
            this.Wednesday.Change += action.DoWeekChange;
            this.Thursday.Change += action.DoWeekChange;
            this.Friday.Change += action.DoWeekChange;
            this.Saturday.Change += action.DoWeekChange;
            // MonthDay and MonthWeek get separate handlers. Their value dropdowns in between go to
            // the shared handler.
            this.MonthDay.Change += action.DoMonthDayChange;
            this.MonthDayValue.Change += action.DoPromoNameChange;
            this.MonthWeek.Change += action.DoMonthWeekChange;
            this.MonthWeekValueWeek.Change += action.DoPromoNameChange;
            this.MonthWeekValueDay.Change += action.DoPromoNameChange;
            this.StartTime.Change += action.DoPromoNameChange;
            this.EndTime.Change += action.DoPromoNameChange;
            this.Summary.Change += action.DoPromoNameChange;
            // All three option check boxes run DoBtypeChange on any change.
            this.IsAlone.Change += action.DoBtypeChange;
            this.IsRepeatUse.Change += action.DoBtypeChange;
            this.IsSaleBillUsable.Change += action.DoBtypeChange;
            this.ForwardBill.Click += action.DoForwardBillClick;
            this.NextBill.Click += action.DoNextBillClick;
            this.ViewCodeBill.Click += action.DoViewCodeBillClick;
            this.PtypeDetail.Click += action.DoPtypeDetailClick;
            this.EmployDetail.Click += action.DoEmployDetailClick;
            this.PromoPattern.Change += action.DoPromoPatternChange;
            // Any change among the three scope radio buttons runs rbAllClick.
            this.Bill.Change += action.rbAllClick;
            this.Goods.Change += action.rbAllClick;
            this.RbBind.Change += action.rbAllClick;
            this.Total.Change += action.DoTotalChange;
            this.UseValueTotal.Change += action.DoTotalChange;
            // Grid and Grid2 get the same pair of handlers, so both respond alike to a pending
            // selection change and to a content change.
            this.Grid.SelectionBeforeChanged += action.DoSelectionBeforeChanged;
            this.Grid.Change += action.DoGridChange;
            this.Grid2.SelectionBeforeChanged += action.DoSelectionBeforeChanged;
            this.Grid2.Change += action.DoGridChange;
            // Audit, Stop and Help end the wiring, each with its own Click handler.
            this.Audit.Click += action.DoAuditClick;
            this.Stop.Click += action.DoStopClick;
            this.Help.Click += action.DoHelp;
        }
        #endregion
    }
}
