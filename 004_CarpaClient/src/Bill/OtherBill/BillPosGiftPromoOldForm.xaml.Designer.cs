namespace CarpaClient.Bill.OtherBill {
    using System;
    
    
    /// <summary>
    /// BillPosGiftPromoOldForm 的组件。
    /// </summary>
    public partial class BillPosGiftPromoOldForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.KeyCtrlShiftL = this.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftL");
            this.KeyCtrlShiftN = this.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlShiftN");
            this.KeyCtrlD = this.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyCtrlD");
            this.PromoName = this.GetControl<GraspControls.GraspTextEdit>("PromoName");
            this.InputDate = this.GetControl<GraspControls.GraspDateEdit>("InputDate");
            this.PromoNumber = this.GetControl<GraspControls.GraspTextEdit>("PromoNumber");
            this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.StartDate = this.GetControl<GraspControls.GraspDateEdit>("StartDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.DayWeek = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("DayWeek");
            this.Summary = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.DayWeekPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DayWeekPanel");
            this.Week = this.GetControl<Galbenia.Windows.Controls.HPanel>("Week");
            this.Sunday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Sunday");
            this.Monday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Monday");
            this.Tuesday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Tuesday");
            this.Wednesday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Wednesday");
            this.Thursday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Thursday");
            this.Friday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Friday");
            this.Saturday = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Saturday");
            this.Month = this.GetControl<Galbenia.Windows.Controls.HPanel>("Month");
            this.MonthDay = this.GetControl<Galbenia.Windows.Controls.RadioButton>("MonthDay");
            this.MonthDayValue = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthDayValue");
            this.MonthWeek = this.GetControl<Galbenia.Windows.Controls.RadioButton>("MonthWeek");
            this.MonthWeekValueWeek = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthWeekValueWeek");
            this.MonthWeekValueDay = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("MonthWeekValueDay");
            this.StartTime = this.GetControl<GraspControls.GraspTimeEdit>("StartTime");
            this.EndTime = this.GetControl<GraspControls.GraspTimeEdit>("EndTime");
            this.ForwardBill = this.GetControl<GraspControls.AlsaLixageButton>("ForwardBill");
            this.NextBill = this.GetControl<GraspControls.AlsaLixageButton>("NextBill");
            this.ViewCodeBill = this.GetControl<GraspControls.AlsaLixageButton>("ViewCodeBill");
            this.PtypeDetail = this.GetControl<GraspControls.AlsaLixageButton>("PtypeDetail");
            this.EmployDetail = this.GetControl<GraspControls.AlsaLixageButton>("EmployDetail");
            this.Bill = this.GetControl<Galbenia.Windows.Controls.RadioButton>("Bill");
            this.Total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.Goods = this.GetControl<Galbenia.Windows.Controls.RadioButton>("Goods");
            this.GridPanle = this.GetControl<Galbenia.Windows.Controls.VPanel>("GridPanle");
            this.GridUp = this.GetControl<Galbenia.Windows.Controls.XWGrid>("GridUp");
            Galbenia.Windows.Controls.TextColumn __卍GridUp卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍GridUp卍textColumn1");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            this.Audit = this.GetControl<GraspControls.GraspButton>("Audit");
            this.AuditName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditName");
            this.Stop = this.GetControl<GraspControls.GraspButton>("Stop");
            this.StopName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("StopName");
            this.Help = this.GetControl<GraspControls.GraspButton>("Help");
            this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            BillPosGiftPromoOldAction action = (BillPosGiftPromoOldAction)this.Action;
            this.Loading += new System.EventHandler(action.DoFormLoading);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormCloseing);
            this.KeyCtrlShiftL.Execute += new System.EventHandler(action.DoForwardBillClick);
            this.KeyCtrlShiftN.Execute += new System.EventHandler(action.DoNextBillClick);
            this.KeyCtrlD.Execute += new System.EventHandler(action.DoViewCodeBillClick);
            this.PromoName.Change += new System.EventHandler(action.DoPromoNameChange);
            this.InputDate.Change += new System.EventHandler(action.DoPromoNameChange);
            this.PromoNumber.Change += new System.EventHandler(action.DoPromoNameChange);
            this.Ktype.Change += new System.EventHandler(action.DoKtypeChange);
            this.Etype.Change += new System.EventHandler(action.DoPromoNameChange);
            this.StartDate.Change += new System.EventHandler(action.DoPromoNameChange);
            this.EndDate.Change += new System.EventHandler(action.DoPromoNameChange);
            this.DayWeek.Change += new System.EventHandler(action.DoDayWeekChange);
            this.Summary.Change += new System.EventHandler(action.DoPromoNameChange);
            this.Sunday.Change += new System.EventHandler(action.DoWeekChange);
            this.Monday.Change += new System.EventHandler(action.DoWeekChange);
            this.Tuesday.Change += new System.EventHandler(action.DoWeekChange);
            this.Wednesday.Change += new System.EventHandler(action.DoWeekChange);
            this.Thursday.Change += new System.EventHandler(action.DoWeekChange);
            this.Friday.Change += new System.EventHandler(action.DoWeekChange);
            this.Saturday.Change += new System.EventHandler(action.DoWeekChange);
            this.MonthDay.Change += new System.EventHandler(action.DoMonthDayChange);
            this.MonthDayValue.Change += new System.EventHandler(action.DoPromoNameChange);
            this.MonthWeek.Change += new System.EventHandler(action.DoMonthWeekChange);
            this.MonthWeekValueWeek.Change += new System.EventHandler(action.DoPromoNameChange);
            this.MonthWeekValueDay.Change += new System.EventHandler(action.DoPromoNameChange);
            this.StartTime.Change += new System.EventHandler(action.DoPromoNameChange);
            this.EndTime.Change += new System.EventHandler(action.DoPromoNameChange);
            this.ForwardBill.Click += new System.EventHandler(action.DoForwardBillClick);
            this.NextBill.Click += new System.EventHandler(action.DoNextBillClick);
            this.ViewCodeBill.Click += new System.EventHandler(action.DoViewCodeBillClick);
            this.PtypeDetail.Click += new System.EventHandler(action.DoPtypeDetailClick);
            this.EmployDetail.Click += new System.EventHandler(action.DoEmployDetailClick);
            this.Bill.Change += new System.EventHandler(action.DoBillChange);
            this.Total.Change += new System.EventHandler(action.DoTotalChange);
            this.Total.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(action.DoTotalKeyPress);
            this.Total.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoTotalKeyDown);
            this.Goods.Change += new System.EventHandler(action.DoGoodsChange);
            this.GridUp.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionUpBeforeChanged);
            this.GridUp.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.GridUp.Change += new System.EventHandler(action.DoGridChange);
            __卍GridUp卍textColumn1.DoubleClick += new System.EventHandler(action.DoUpUnameClick);
            this.Grid.SelectionChanged += new System.EventHandler(action.DoGridSelectionChanged);
            this.Grid.Change += new System.EventHandler(action.DoGridChange);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionBeforeChanged);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.DoUnameClick);
            this.Audit.Click += new System.EventHandler(action.DoAuditClick);
            this.Stop.Click += new System.EventHandler(action.DoStopClick);
            this.Help.Click += new System.EventHandler(action.DoHelp);
        }
    }
}
