<Form>
  <GraspTextEdit Name="unitname" />
  <GraspTextEdit Name="usercode" />
  <GraspTextEdit Name="clienttypeid" DataField="clienttypeid" />
  <ButtonEdit Name="clienttype" />
  <GraspTextEdit Name="fullname" />
  <GraspTextEdit Name="linkid" DataField="linkid" />
  <ButtonEdit Name="linkname" />
  <VPanel Name="TimePanel" />
  <VPanel Name="CreateTimePanel" />
  <GraspDateEdit Name="CreateBeginDate" />
  <GraspDateEdit Name="CreateEndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
