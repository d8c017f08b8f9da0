<Form>
  <Label Name="TitleLable" />
  <DropDownEdit Name="BeginMonth" />
  <DropDownEdit Name="EndMonth" />
  <DropDownEdit Name="DocumentChr" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Ftype" />
  <DropDownEdit Name="TypeLevel" />
  <CheckBox Name="EndLevel" Text="OnEndLevelClick" />
  <RadioButtonList Name="ChargeType" />
  <CheckBox Name="Period" Text="OnPeriodChange" />
  <NumberEdit Name="StartID" />
  <NumberEdit Name="EndID" />
  <CheckBox Name="Date" Text="OnDateChange" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
