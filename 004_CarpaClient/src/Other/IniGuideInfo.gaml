<Form>
  <VBlock Name="FormPanle" />
  <GraspLabel Name="PageTitle" />
  <PageControl Name="PageControl" />
  <GraspDropDownEdit Name="AccountModel" />
  <GraspGrid Name="TypeLenGrid">
    <Column DataField="flen" />
  </GraspGrid>
  <GraspRadioButtonList Name="Rgtype" />
  <GraspSpinEdit Name="Year" DataField="Year" />
  <GraspDropDownEdit Name="Period" />
  <CheckBox Name="NatureMonth" Text="DoNatureMonthChange" />
  <GraspGrid Name="PeriodGrid">
    <Column DataField="fbegin" />
    <Column DataField="fend" />
  </GraspGrid>
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Back" Text="MenuClick event handler" />
  <GraspButton Name="Next" Text="MenuClick event handler" />
  <GraspButton Name="Finish" Text="DoFinish" />
  <HPanel Name="BottomRightRight" />
</Form>
