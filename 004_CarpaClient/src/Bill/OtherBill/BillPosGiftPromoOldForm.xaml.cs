/*
 * Declares the controls of a promotion bill form, which InitializeAction fetches by name before
 * wiring their events to BillPosGiftPromoOldAction. Most header edits share one change handler.
 * The weekday boxes, the two grids and the navigation hotkeys also reuse handlers, so each shared
 * handler runs for several sources. Form Loading and Closing go to the same action, and Closing's
 * CancelEventArgs let it stop the close.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls.Primitives;

using System.Windows.Browser;

namespace CarpaClient.Bill.OtherBill {
    public partial class BillPosGiftPromoOldForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.Label PageTitle;
        /// <summary>
        /// These hidden fields and the layout panels below receive no event handlers here; they are
        /// only looked up by name.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        /// <summary>
        /// These hotkeys call the same handlers as ForwardBill, NextBill and ViewCodeBill, so a key
        /// and its button behave alike.
        /// </summary>
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftL;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlShiftN;
        internal Galbenia.Windows.Controls.Hotkey KeyCtrlD;
        /// <summary>
        /// PromoName, InputDate, PromoNumber, Etype, the dates, Summary, the month drop-downs and
        /// both times all fire DoPromoNameChange on Change; a new header field joins that path by
        /// subscribing there.
        /// </summary>
        internal GraspControls.GraspTextEdit PromoName;
        internal GraspControls.GraspDateEdit InputDate;
        internal GraspControls.GraspTextEdit PromoNumber;
        /// <summary>
        /// Ktype is the only header selector with its own change handler, DoKtypeChange.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspDateEdit StartDate;
        internal GraspControls.GraspDateEdit EndDate;
        internal Galbenia.Windows.Controls.RadioButtonList DayWeek;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal Galbenia.Windows.Controls.VPanel DayWeekPanel;
        internal Galbenia.Windows.Controls.HPanel Week;
        /// <summary>
        /// All seven weekday boxes share DoWeekChange.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Sunday;
        internal Galbenia.Windows.Controls.CheckBox Monday;
        internal Galbenia.Windows.Controls.CheckBox Tuesday;
        internal Galbenia.Windows.Controls.CheckBox Wednesday;
        internal Galbenia.Windows.Controls.CheckBox Thursday;
        internal Galbenia.Windows.Controls.CheckBox Friday;
        internal Galbenia.Windows.Controls.CheckBox Saturday;
        internal Galbenia.Windows.Controls.HPanel Month;
        internal Galbenia.Windows.Controls.RadioButton MonthDay;
        internal Galbenia.Windows.Controls.DropDownEdit MonthDayValue;
        internal Galbenia.Windows.Controls.RadioButton MonthWeek;
        internal Galbenia.Windows.Controls.DropDownEdit MonthWeekValueWeek;
        internal Galbenia.Windows.Controls.DropDownEdit MonthWeekValueDay;
        internal GraspControls.GraspTimeEdit StartTime;
        internal GraspControls.GraspTimeEdit EndTime;
        internal GraspControls.AlsaLixageButton ForwardBill;
        internal GraspControls.AlsaLixageButton NextBill;
        internal GraspControls.AlsaLixageButton ViewCodeBill;
        internal GraspControls.AlsaLixageButton PtypeDetail;
        internal GraspControls.AlsaLixageButton EmployDetail;
        internal Galbenia.Windows.Controls.RadioButton Bill;
        /// <summary>
        /// Total alone is wired for Change, KeyPress and KeyDown.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit Total;
        internal Galbenia.Windows.Controls.RadioButton Goods;
        internal Galbenia.Windows.Controls.VPanel GridPanle;
        /// <summary>
        /// Both grids call DoGridChange on Change but have separate selection handlers, and only
        /// Grid handles CellBeginEdit.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid GridUp;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal GraspControls.GraspButton Audit;
        internal Galbenia.Windows.Controls.TextLabel AuditName;
        internal GraspControls.GraspButton Stop;
        internal Galbenia.Windows.Controls.TextLabel StopName;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
    }
}
