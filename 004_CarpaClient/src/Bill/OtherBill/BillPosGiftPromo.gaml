<Form>
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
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
  <CheckBox Name="Sunday" Text="DoWeekChange" />
  <CheckBox Name="Monday" Text="DoWeekChange" />
  <CheckBox Name="Tuesday" Text="DoWeekChange" />
  <CheckBox Name="Wednesday" Text="DoWeekChange" />
  <CheckBox Name="Thursday" Text="DoWeekChange" />
  <CheckBox Name="Friday" Text="DoWeekChange" />
  <CheckBox Name="Saturday" Text="DoWeekChange" />
  <HPanel Name="Month" />
  <RadioButton Name="MonthDay" Text="用于月的天数选择时候的状态----新" />
  <DropDownEdit Name="MonthDayValue" />
  <RadioButton Name="MonthWeek" Text="用于月的星期数和周选择时候的状态--------新" />
  <DropDownEdit Name="MonthWeekValueWeek" />
  <DropDownEdit Name="MonthWeekValueDay" />
  <GraspTimeEdit Name="StartTime" />
  <GraspTimeEdit Name="EndTime" />
  <TextEdit Name="Summary" />
  <CheckBox Name="IsAlone" />
  <CheckBox Name="IsRepeatUse" />
  <AlsaLixageButton Name="ForwardBill" />
  <AlsaLixageButton Name="NextBill" />
  <AlsaLixageButton Name="ViewCodeBill" />
  <AlsaLixageButton Name="PtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <GraspDropDownEdit Name="PromoPattern" />
  <HPanel Name="presentPan" />
  <RadioButton Name="Bill" Text="rbAllClick" />
  <RadioButton Name="Goods" Text="rbAllClick" />
  <RadioButton Name="RbBind" Text="rbAllClick" />
  <NumberEdit Name="Total" />
  <Label Name="BrLabel1" />
  <NumberEdit Name="UseValueTotal" />
  <Label Name="BrLabel2" />
  <HPanel Name="rabbitPan" />
  <NumberEdit Name="LBtnQty" />
  <NumberEdit Name="LBtnTotal" />
  <RadioButton Name="Radlow" Text="RabbitClick" />
  <RadioButton Name="RadUp" Text="RabbitClick" />
  <PageControl Name="pageControl" />
  <VPanel Name="GridPanle" />
  <XWGrid Name="GridUp" />
  <XWGrid Name="GridUp2" />
  <XWGrid Name="Grid">
    <TextColumn Name="__卍Grid卍textColumn1" />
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
  <GraspButton Name="Audit" Text="单据审核" />
  <TextLabel Name="AuditName" />
  <GraspButton Name="Stop" Text="单据停用" />
  <TextLabel Name="StopName" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
