<Form>
  <Label Name="TitleLable" />
  <CheckBox Name="Period" Text="OnPeriodClick" />
  <DropDownEdit Name="BeginMonth" />
  <DropDownEdit Name="EndMonth" />
  <CheckBox Name="Date" Text="OnDateClick" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <CheckBox Name="Signed" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
