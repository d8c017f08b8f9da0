<Form>
  <PageControl Name="PageControl" />
  <DropDownEdit Name="ChooseYear" />
  <CheckBox Name="ShowMonthZero" />
  <DropDownEdit Name="ChooseYear2" />
  <NumberEdit Name="Month" />
  <CheckBox Name="ShowDayZero" />
  <TextLabel Name="HintLabel" />
  <GraspDateEdit Name="StatisDate" />
  <GraspOkButton Name="bDoOK" Text="DoOK" />
</Form>
