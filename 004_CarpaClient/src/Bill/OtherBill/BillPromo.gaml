<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="KeyIns" />
  <Hotkey Name="KeyCtrlShiftL" />
  <Hotkey Name="KeyCtrlShiftN" />
  <Hotkey Name="KeyCtrlD" />
  <GraspTextEdit Name="PromoName" />
  <GraspDateEdit Name="InputDate" />
  <GraspTextEdit Name="PromoNumber" />
  <DropDownEdit Name="Btype" />
  <DropDownEdit Name="VType" />
  <GraspDateEdit Name="StartDate" />
  <DropDownEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspDateEdit Name="EndDate" />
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
  <RadioButton Name="MonthDay" Text="月份选择器值改变触发" />
  <DropDownEdit Name="MonthDayValue" />
  <RadioButton Name="MonthWeek" Text="DoMonthWeekChange" />
  <DropDownEdit Name="MonthWeekValueWeek" />
  <DropDownEdit Name="MonthWeekValueDay" />
  <GraspTimeEdit Name="StartTime" />
  <GraspTimeEdit Name="EndTime" />
  <TextEdit Name="Summary" />
  <CheckBox Name="IsAlone" Text="DoWeekChange" />
  <AlsaLixageButton Name="ForwardBill" />
  <AlsaLixageButton Name="NextBill" />
  <AlsaLixageButton Name="ViewCodeBill" />
  <AlsaLixageButton Name="PtypeDetail" />
  <AlsaLixageButton Name="BtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <PageControl Name="pageControl" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <TabPage Name="TabBT" />
  <GraspGrid Name="Grid_BT" />
  <TabPage Name="TabKT" />
  <GraspGrid Name="Grid_KT" />
  <TabPage Name="TabVT" />
  <GraspGrid Name="Grid_VT" />
  <GraspButton Name="DelVT" />
  <Label Name="PromoCount" DataField="PromoCount" />
  <GraspButton Name="Audit" Text="DoAuditClick" />
  <TextLabel Name="AuditName" />
  <GraspButton Name="Stop" Text="DoStopClick" />
  <TextLabel Name="StopName" />
  <GraspButton Name="Express" Text="DoPriceClick" />
  <GraspButton Name="Select" Text="DoSelectClick" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
