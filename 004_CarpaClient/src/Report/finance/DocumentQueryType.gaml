<Form>
  <Label Name="TitleLable" />
  <CheckBox Name="Period" Text="OnPeriodClick" />
  <DropDownEdit Name="BeginMonth" />
  <DropDownEdit Name="EndMonth" />
  <CheckBox Name="Date" Text="OnDateClick" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <DropDownEdit Name="DocumentType" DataField="DocumentType" />
  <DropDownEdit Name="DocumentChr" DataField="DocumentChr" />
  <NumberEdit Name="StartID" />
  <NumberEdit Name="EndID" />
  <DropDownEdit Name="IsCheck" DataField="IsCheck" />
  <DropDownEdit Name="IsCharge" DataField="IsCharge" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Cash" />
  <GraspXWSelectorEdit Name="Check" />
  <GraspXWSelectorEdit Name="Charge" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
