<Form>
  <GraspSpinEdit Name="SeYear" />
  <GraspDropDownEdit Name="LcPeriod" />
  <CheckBox Name="NatureMonth" Text="DoNatureMonthChange" />
  <GraspGrid Name="MainGrid" />
  <TextLabel Name="Msg" />
  <GraspButton Name="BtnOk" Text="Checks the periods as Sys_FPeriodSetAction.surebuttonclick does and saves them" />
</Form>
