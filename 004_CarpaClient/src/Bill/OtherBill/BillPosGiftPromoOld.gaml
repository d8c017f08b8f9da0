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
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspDateEdit Name="StartDate" />
  <GraspDateEdit Name="EndDate" />
  <RadioButtonList Name="DayWeek" />
  <TextEdit Name="Summary" />
  <VPanel Name="DayWeekPanel" />
  <HPanel Name="Week" />
  <CheckBox Name="Sunday" Text="改单据状态为修改" />
  <CheckBox Name="Monday" Text="改单据状态为修改" />
  <CheckBox Name="Tuesday" Text="改单据状态为修改" />
  <CheckBox Name="Wednesday" Text="改单据状态为修改" />
  <CheckBox Name="Thursday" Text="改单据状态为修改" />
  <CheckBox Name="Friday" Text="改单据状态为修改" />
  <CheckBox Name="Saturday" Text="改单据状态为修改" />
  <HPanel Name="Month" />
  <RadioButton Name="MonthDay" Text="更改月份" />
  <DropDownEdit Name="MonthDayValue" />
  <RadioButton Name="MonthWeek" Text="更改月份选择框" />
  <DropDownEdit Name="MonthWeekValueWeek" />
  <DropDownEdit Name="MonthWeekValueDay" />
  <GraspTimeEdit Name="StartTime" />
  <GraspTimeEdit Name="EndTime" />
  <AlsaLixageButton Name="ForwardBill" />
  <AlsaLixageButton Name="NextBill" />
  <AlsaLixageButton Name="ViewCodeBill" />
  <AlsaLixageButton Name="PtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <RadioButton Name="Bill" Text="整单促销" />
  <NumberEdit Name="Total" />
  <RadioButton Name="Goods" Text="单品促销" />
  <VPanel Name="GridPanle" />
  <XWGrid Name="GridUp">
    <TextColumn Name="__卍GridUp卍textColumn1" />
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </XWGrid>
  <XWGrid Name="Grid">
    <TextColumn Name="__卍Grid卍textColumn1" />
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </XWGrid>
  <GraspButton Name="Audit" Text="审核按钮事件响应公共方法" />
  <TextLabel Name="AuditName" />
  <GraspButton Name="Stop" Text="终止按钮事件响应公共方法" />
  <TextLabel Name="StopName" />
  <GraspButton Name="Help" Text="帮助按钮事件响应" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
