<Form>
  <Hotkey Name="__hotkey1" />
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="KeyIns" />
  <Hotkey Name="KeyCtrlShiftL" />
  <Hotkey Name="KeyCtrlShiftN" />
  <Hotkey Name="KeyCtrlD" />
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
  <CheckBox Name="Sunday" Text="改变周期执行的方法" />
  <CheckBox Name="Monday" Text="改变周期执行的方法" />
  <CheckBox Name="Tuesday" Text="改变周期执行的方法" />
  <CheckBox Name="Wednesday" Text="改变周期执行的方法" />
  <CheckBox Name="Thursday" Text="改变周期执行的方法" />
  <CheckBox Name="Friday" Text="改变周期执行的方法" />
  <CheckBox Name="Saturday" Text="改变周期执行的方法" />
  <HPanel Name="Month" />
  <RadioButton Name="MonthDay" Text="改变周期执行的方法" />
  <DropDownEdit Name="MonthDayValue" />
  <RadioButton Name="MonthWeek" Text="每月按周设定" />
  <DropDownEdit Name="MonthWeekValueWeek" />
  <DropDownEdit Name="MonthWeekValueDay" />
  <GraspTimeEdit Name="StartTime" />
  <GraspTimeEdit Name="EndTime" />
  <TextEdit Name="Summary" />
  <CheckBox Name="IsAlone" Text="改变周期执行的方法" />
  <AlsaLixageButton Name="ForwardBill" />
  <AlsaLixageButton Name="NextBill" />
  <AlsaLixageButton Name="ViewCodeBill" />
  <AlsaLixageButton Name="PtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <PageControl Name="pageControl" />
  <VPanel Name="GridPanle" />
  <XWGrid Name="GridUp" />
  <XWGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
  </XWGrid>
  <TabPage Name="TabKT" />
  <GraspGrid Name="Grid_KT" />
  <TabPage Name="TabVT" />
  <GraspGrid Name="Grid_VT" />
  <GraspButton Name="DelVT" />
  <GraspButton Name="Audit" Text="审核或者反审核时所执行的方法" />
  <TextLabel Name="AuditName" />
  <GraspButton Name="Stop" Text="终止和恢复后发生的方法" />
  <TextLabel Name="StopName" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
