<Form>
  <GraspTextEdit Name="name" />
  <GraspTextEdit Name="usercode" />
  <DropDownEdit Name="sex" DataField="sex" />
  <GraspTextEdit Name="duty" />
  <GraspTextEdit Name="diploma" />
  <GraspTextEdit Name="clientid" DataField="clientid" />
  <ButtonEdit Name="unitname" />
  <CheckBox Name="ShowTimeData" Text="DoQueryChange" />
  <VPanel Name="TimePanel" />
  <VPanel Name="CreateTimePanel" />
  <GraspDateEdit Name="CreateBeginDate" />
  <GraspDateEdit Name="CreateEndDate" />
  <VPanel Name="BirthTimePanel" />
  <GraspDateEdit Name="BirthBeginDate" />
  <GraspDateEdit Name="BirthEndDate" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
