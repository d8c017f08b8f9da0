<Form>
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="KeyCtrlShiftL" />
  <Hotkey Name="KeyCtrlShiftN" />
  <Hotkey Name="KeyCtrlD" />
  <Hotkey Name="KeyIns" />
  <GraspTextEdit Name="PromoName" />
  <GraspDateEdit Name="InputDate" />
  <GraspTextEdit Name="PromoNumber" />
  <DropDownEdit Name="Ktype" />
  <DropDownEdit Name="VType" />
  <GraspDateEdit Name="StartDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspXWSelectorEdit Name="Etype" />
  <RadioButtonList Name="DayWeek" />
  <VPanel Name="DayWeekPanel" />
  <HPanel Name="Week" />
  <CheckBox Name="Sunday" Text="DoWeekChange" />
  <CheckBox Name="Monday" Text="DoWeekChange" />
  <CheckBox Name="Tuesday" Text="DoWeekChange" />
  <CheckBox Name="Wednesday" Text="DoWeekChange" />
  <CheckBox Name="Thursday" Text="DoWeekChange" />
  <CheckBox Name="Friday" Text="DoWeekChange" />
  <CheckBox Name="Saturday" Text="DoWeekChange" />
  <HPanel Name="Month" />
  <RadioButton Name="MonthDay" Text="DoMonthDayChange" />
  <DropDownEdit Name="MonthDayValue" />
  <RadioButton Name="MonthWeek" Text="DoMonthWeekChange" />
  <DropDownEdit Name="MonthWeekValueWeek" />
  <DropDownEdit Name="MonthWeekValueDay" />
  <GraspTimeEdit Name="StartTime" />
  <GraspTimeEdit Name="EndTime" />
  <TextEdit Name="Summary" />
  <CheckBox Name="IsAlone" Text="DoBtypeChange" />
  <CheckBox Name="IsRepeatUse" Text="DoBtypeChange" />
  <CheckBox Name="IsSaleBillUsable" Text="DoBtypeChange" DataField="IsSaleBillUsable" />
  <AlsaLixageButton Name="ForwardBill" />
  <AlsaLixageButton Name="NextBill" />
  <AlsaLixageButton Name="ViewCodeBill" />
  <AlsaLixageButton Name="PtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <GraspDropDownEdit Name="PromoPattern" DataField="PromoPattern" />
  <RadioButton Name="Bill" Text="Scope change" />
  <RadioButton Name="Goods" Text="Scope change" />
  <RadioButton Name="RbBind" Text="Scope change" />
  <NumberEdit Name="Total" />
  <Label Name="BrLabel1" />
  <NumberEdit Name="UseValueTotal" />
  <Label Name="BrLabel2" />
  <PageControl Name="pageControl" />
  <VPanel Name="GridPanle" />
  <GraspGrid Name="Grid" />
  <GraspGrid Name="Grid2" />
  <GraspGrid Name="Grid_MESZ" />
  <GraspGrid Name="GridUp" />
  <TabPage Name="TabKT" />
  <GraspGrid Name="Grid_KT" />
  <TabPage Name="TabVT" />
  <GraspGrid Name="Grid_VT" />
  <GraspButton Name="DelVT" Text="删除会员卡类型" />
  <GraspButton Name="Audit" Text="isKeyPressed guards against repeated clicks" />
  <TextLabel Name="AuditName" />
  <GraspButton Name="Stop" Text="Status 2 restores the promotion" />
  <TextLabel Name="StopName" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
