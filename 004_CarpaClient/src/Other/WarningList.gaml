<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HPanel Name="FirstRight" />
  <ImageButton Name="Screening" />
  <Label Name="Caption" />
  <CheckBox Name="AutoWarn" Text="DoAutoWarnClick" />
  <TreeView Name="Tree" />
  <GraspGrid Name="Grid" />
  <DropDownEdit Name="ktype" />
  <NumberEdit Name="Days" />
  <GraspButton Name="DelayAlarm" Text="DoDelayAlarmClick" />
  <GraspButton Name="CancleAlarm" Text="DoCancleAlarmClick" />
  <GraspButton Name="RegainAlarm" Text="DoRegainAlarmClick" />
  <GraspButton Name="ShowBill" Text="DoShowBill" />
  <HBlock Name="DateTypePanel" />
  <RadioButton Name="RBDay" Text="Switching the radio option resets the input to its default" />
  <NumberEdit Name="BaoZhiQiDays" />
  <RadioButton Name="RBMonth" Text="Switching the radio option resets the input to its default" />
  <NumberEdit Name="BaoZhiQiMonth" />
  <RadioButton Name="RBDate" Text="Switching the radio option resets the input to its default" />
  <GraspDateEdit Name="BaoZhiQiDate" />
  <GraspButton Name="QryBaoZhiQi" Text="Reads the chosen shelf-life option" />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <TextLabel Name="StatuInfo" />
  <TextLabel Name="GridInfo" />
  <TextLabel Name="BarWidth" />
</Form>
