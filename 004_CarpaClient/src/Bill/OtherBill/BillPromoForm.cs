/*
 * Wires a promotion bill editor to its BillPromoAction. Each field is first fetched by name, and
 * then the action's handlers are attached. Most header inputs share DoPromoNameChange: the name,
 * dates, number, Etype, times, summary and month value drop-downs. Btype, VType, Ktype, the
 * DayWeek list and the two month radio buttons have their own handlers, while the weekday boxes
 * and IsAlone share DoWeekChange. Hotkeys reuse the handlers of their matching buttons, and Grid
 * selection and edits, audit, stop, price, select and help are routed last.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Bill.OtherBill
{
    public class BillPromoForm : Form
    {
        /// <summary>
        /// limit and limittype are hidden fields fetched by name; nothing is attached to them in
        /// this method.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        /// <summary>
        /// Four hotkeys live in fields; a fifth, __hotkey1, is fetched into a local and bound to
        /// DoKeyCtrlU.
        /// </summary>
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftL;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftN;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlD;
        internal GraspControls.GraspTextEdit PromoName;
        internal GraspControls.GraspDateEdit InputDate;
        internal GraspControls.GraspTextEdit PromoNumber;
        internal DropDownEdit Btype;
        internal DropDownEdit VType;
        internal GraspControls.GraspDateEdit StartDate;
        internal DropDownEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspDateEdit EndDate;
        /// <summary>
        /// DayWeek gets its own handler, while DayWeekPanel, Week and Month are panels that receive
        /// no handler in this method.
        /// </summary>
        internal RadioButtonList DayWeek;
        internal VPanel DayWeekPanel;
        internal HPanel Week;
        /// <summary>
        /// All seven weekday check boxes and IsAlone share DoWeekChange, so that handler cannot
        /// take its sender to be a weekday box.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Sunday;
        internal Galbenia.Windows.Controls.CheckBox Monday;
        internal Galbenia.Windows.Controls.CheckBox Tuesday;
        internal Galbenia.Windows.Controls.CheckBox Wednesday;
        internal Galbenia.Windows.Controls.CheckBox Thursday;
        internal Galbenia.Windows.Controls.CheckBox Friday;
        internal Galbenia.Windows.Controls.CheckBox Saturday;
        internal HPanel Month;
        /// <summary>
        /// MonthDay and MonthWeek have distinct handlers, but the three drop-downs holding their
        /// values only raise the shared DoPromoNameChange.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton MonthDay;
        internal DropDownEdit MonthDayValue;
        internal Galbenia.Windows.Controls.RadioButton MonthWeek;
        internal DropDownEdit MonthWeekValueWeek;
        internal DropDownEdit MonthWeekValueDay;
        internal GraspControls.GraspTimeEdit StartTime;
        internal GraspControls.GraspTimeEdit EndTime;
        internal TextEdit Summary;
        internal Galbenia.Windows.Controls.CheckBox IsAlone;
        /// <summary>
        /// ForwardBill, NextBill and ViewCodeBill each have a hotkey twin bound to the same
        /// handler; the three Detail buttons can be reached by click only.
        /// </summary>
        internal GraspControls.AlsaLixageButton ForwardBill;
        internal GraspControls.AlsaLixageButton NextBill;
        internal GraspControls.AlsaLixageButton ViewCodeBill;
        internal GraspControls.AlsaLixageButton PtypeDetail;
        internal GraspControls.AlsaLixageButton BtypeDetail;
        internal GraspControls.AlsaLixageButton EmployDetail;
        /// <summary>
        /// pageControl and its three tab pages get no handlers. Of the four grids only Grid is
        /// wired, so changes in Grid_BT, Grid_KT and Grid_VT do not reach the action through this
        /// method.
        /// </summary>
        internal PageControl pageControl;
        internal GraspControls.GraspGrid Grid;
        internal TabPage TabBT;
        internal GraspControls.GraspGrid Grid_BT;
        internal TabPage TabKT;
        internal GraspControls.GraspGrid Grid_KT;
        internal TabPage TabVT;
        internal GraspControls.GraspGrid Grid_VT;
        /// <summary>
        /// DelVT, PromoCount, AuditName, StopName, Print, PrintReport and Close are fetched here
        /// but have nothing attached in this method.
        /// </summary>
        internal GraspControls.GraspButton DelVT;
        internal Galbenia.Windows.Controls.Label PromoCount;
        internal GraspControls.GraspButton Audit;
        internal TextLabel AuditName;
        internal GraspControls.GraspButton Stop;
        internal TextLabel StopName;
        internal GraspControls.GraspButton Express;
        internal GraspControls.GraspButton Select;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
        /// <summary>
        /// Lookups come first and subscriptions after, because each subscription dereferences a
        /// field set by a lookup. Moving a binding above its lookup would dereference a null field
        /// and throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            this.limit = GetControl<HiddenField>("limit");
            this.limittype = GetControl<HiddenField>("limittype");
            // __hotkey1 stays a local because its one use is the DoKeyCtrlU binding further down.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.KeyIns = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            this.KeyCtrlShiftL = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftL");
            this.KeyCtrlShiftN = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftN");
            this.KeyCtrlD = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlD");
            this.PromoName = GetControl<GraspControls.GraspTextEdit>("PromoName");
            this.InputDate = GetControl<GraspControls.GraspDateEdit>("InputDate");
            this.PromoNumber = GetControl<GraspControls.GraspTextEdit>("PromoNumber");
            this.Btype = GetControl<DropDownEdit>("Btype");
            this.VType = GetControl<DropDownEdit>("VType");
            this.StartDate = GetControl<GraspControls.GraspDateEdit>("StartDate");
            this.Ktype = GetControl<DropDownEdit>("Ktype");
            this.Etype = GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.EndDate = GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.DayWeek = GetControl<RadioButtonList>("DayWeek");
            this.DayWeekPanel = GetControl<VPanel>("DayWeekPanel");
            this.Week = GetControl<HPanel>("Week");
            this.Sunday = GetControl<Galbenia.Windows.Controls.CheckBox>("Sunday");
            this.Monday = GetControl<Galbenia.Windows.Controls.CheckBox>("Monday");
            this.Tuesday = GetControl<Galbenia.Windows.Controls.CheckBox>("Tuesday");
            this.Wednesday = GetControl<Galbenia.Windows.Controls.CheckBox>("Wednesday");
            this.Thursday = GetControl<Galbenia.Windows.Controls.CheckBox>("Thursday");
            this.Friday = GetControl<Galbenia.Windows.Controls.CheckBox>("Friday");
            this.Saturday = GetControl<Galbenia.Windows.Controls.CheckBox>("Saturday");
            this.Month = GetControl<HPanel>("Month");
            this.MonthDay = GetControl<Galbenia.Windows.Controls.RadioButton>("MonthDay");
            this.MonthDayValue = GetControl<DropDownEdit>("MonthDayValue");
            this.MonthWeek = GetControl<Galbenia.Windows.Controls.RadioButton>("MonthWeek");
            this.MonthWeekValueWeek = GetControl<DropDownEdit>("MonthWeekValueWeek");
            this.MonthWeekValueDay = GetControl<DropDownEdit>("MonthWeekValueDay");
            this.StartTime = GetControl<GraspControls.GraspTimeEdit>("StartTime");
            this.EndTime = GetControl<GraspControls.GraspTimeEdit>("EndTime");
            this.Summary = GetControl<TextEdit>("Summary");
            this.IsAlone = GetControl<Galbenia.Windows.Controls.CheckBox>("IsAlone");
            this.ForwardBill = GetControl<GraspControls.AlsaLixageButton>("ForwardBill");
            this.NextBill = GetControl<GraspControls.AlsaLixageButton>("NextBill");
            this.ViewCodeBill = GetControl<GraspControls.AlsaLixageButton>("ViewCodeBill");
            this.PtypeDetail = GetControl<GraspControls.AlsaLixageButton>("PtypeDetail");
            this.BtypeDetail = GetControl<GraspControls.AlsaLixageButton>("BtypeDetail");
            this.EmployDetail = GetControl<GraspControls.AlsaLixageButton>("EmployDetail");
            this.pageControl = GetControl<PageControl>("pageControl");
            this.Grid = GetControl<GraspControls.GraspGrid>("Grid");
            this.TabBT = GetControl<TabPage>("TabBT");
            this.Grid_BT = GetControl<GraspControls.GraspGrid>("Grid_BT");
            this.TabKT = GetControl<TabPage>("TabKT");
            this.Grid_KT = GetControl<GraspControls.GraspGrid>("Grid_KT");
            this.TabVT = GetControl<TabPage>("TabVT");
            this.Grid_VT = GetControl<GraspControls.GraspGrid>("Grid_VT");
            this.DelVT = GetControl<GraspControls.GraspButton>("DelVT");
            this.PromoCount = GetControl<Galbenia.Windows.Controls.Label>("PromoCount");
            this.Audit = GetControl<GraspControls.GraspButton>("Audit");
            this.AuditName = GetControl<TextLabel>("AuditName");
            this.Stop = GetControl<GraspControls.GraspButton>("Stop");
            this.StopName = GetControl<TextLabel>("StopName");
            this.Express = GetControl<GraspControls.GraspButton>("Express");
            this.Select = GetControl<GraspControls.GraspButton>("Select");
            this.Help = GetControl<GraspControls.GraspButton>("Help");
            this.Print = GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = GetControl<ReportAction>("PrintReport");
            this.Close = GetControl<GraspControls.GraspCancelButton>("Close");
            // The cast throws InvalidCastException unless Action is a BillPromoAction, and it does
            // so before any handler is attached.
            BillPromoAction action = (BillPromoAction)Action;
            // DoFormLoading runs on Loading, and DoCloseing gets CancelEventArgs on Closing, so it
            // can set the Cancel flag.
            this.Loading += new EventHandler(action.DoFormLoading);
            this.Closing += new EventHandler<CancelEventArgs>(action.DoCloseing);
            __hotkey1.Execute += new EventHandler(action.DoKeyCtrlU);
            // KeyCtrlShiftL, KeyCtrlShiftN and KeyCtrlD reuse the ForwardBill, NextBill and
            // ViewCodeBill click handlers, so a key press and a button click run the same code;
            // Insert has its own DoKeyInsert.
            this.KeyIns.Execute += new EventHandler(action.DoKeyInsert);
            this.KeyCtrlShiftL.Execute += new EventHandler(action.DoForwardBillClick);
            this.KeyCtrlShiftN.Execute += new EventHandler(action.DoNextBillClick);
            this.KeyCtrlD.Execute += new EventHandler(action.DoViewCodeBillClick);
            // DoPromoNameChange acts as the shared header handler. It also fires for the input
            // date, number, start and end dates, Etype, the month value drop-downs, both times and
            // Summary, so it must not assume that PromoName raised it.
            this.PromoName.Change += new EventHandler(action.DoPromoNameChange);
            this.InputDate.Change += new EventHandler(action.DoPromoNameChange);
            this.PromoNumber.Change += new EventHandler(action.DoPromoNameChange);
            // Btype, VType and Ktype are the header drop-downs that have handlers of their own,
            // each named for its control.
            this.Btype.Change += new EventHandler(action.DoBtypeChange);
            this.VType.Change += new EventHandler(action.DoVTypeChange);
            this.StartDate.Change += new EventHandler(action.DoPromoNameChange);
            this.Ktype.Change += new EventHandler(action.DoKtypeChange);
            this.Etype.Change += new EventHandler(action.DoPromoNameChange);
            this.EndDate.Change += new EventHandler(action.DoPromoNameChange);
            // DayWeek's change goes to DoDayWeekChange, kept apart from the week and month
            // handlers that are bound after it.
            this.DayWeek.Change += new EventHandler(action.DoDayWeekChange);
            this.Sunday.Change += new EventHandler(action.DoWeekChange);
            this.Monday.Change += new EventHandler(action.DoWeekChange);
            this.Tuesday.Change += new EventHandler(action.DoWeekChange);
            this.Wednesday.Change += new EventHandler(action.DoWeekChange);
            this.Thursday.Change += new EventHandler(action.DoWeekChange);
            this.Friday.Change += new EventHandler(action.DoWeekChange);
            this.Saturday.Change += new EventHandler(action.DoWeekChange);
            // A change on either month radio button runs its own handler, DoMonthDayChange or
            // DoMonthWeekChange.
            this.MonthDay.Change += new EventHandler(action.DoMonthDayChange);
            this.MonthDayValue.Change += new EventHandler(action.DoPromoNameChange);
            this.MonthWeek.Change += new EventHandler(action.DoMonthWeekChange);
            this.MonthWeekValueWeek.Change += new EventHandler(action.DoPromoNameChange);
            this.MonthWeekValueDay.Change += new EventHandler(action.DoPromoNameChange);
            this.StartTime.Change += new EventHandler(action.DoPromoNameChange);
            this.EndTime.Change += new EventHandler(action.DoPromoNameChange);
            this.Summary.Change += new EventHandler(action.DoPromoNameChange);
            // IsAlone sits outside the weekday group, yet it is routed to DoWeekChange too.
            this.IsAlone.Change += new EventHandler(action.DoWeekChange);
            // These six buttons each map to one action handler named after the button.
            this.ForwardBill.Click += new EventHandler(action.DoForwardBillClick);
            this.NextBill.Click += new EventHandler(action.DoNextBillClick);
            this.ViewCodeBill.Click += new EventHandler(action.DoViewCodeBillClick);
            this.PtypeDetail.Click += new EventHandler(action.DoPtypeDetailClick);
            this.BtypeDetail.Click += new EventHandler(action.DoBtypeDetailClick);
            this.EmployDetail.Click += new EventHandler(action.DoEmployDetailClick);
            // Grid has both a before-selection and an after-selection handler, plus DoGridChange
            // for its Change event.
            this.Grid.SelectionBeforeChanged += new EventHandler(action.DoSelectionBeforeChanged);
            this.Grid.SelectionChanged += new EventHandler(action.DoSelectionChanged);
            this.Grid.Change += new EventHandler(action.DoGridChange);
            // The Audit and Stop click handlers are attached, but their companion labels AuditName
            // and StopName are not wired.
            this.Audit.Click += new EventHandler(action.DoAuditClick);
            this.Stop.Click += new EventHandler(action.DoStopClick);
            // Express is bound to DoPriceClick, the one button here whose handler is not named
            // after it.
            this.Express.Click += new EventHandler(action.DoPriceClick);
            this.Select.Click += new EventHandler(action.DoSelectClick);
            // DoHelp is the same handler name used by the Help buttons on other forms, each bound
            // on its own action type.
            this.Help.Click += new EventHandler(action.DoHelp);
        }
    }
}
