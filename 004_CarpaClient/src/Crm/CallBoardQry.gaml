<Form>
  <GraspTextEdit Name="affid" />
  <GraspTextEdit Name="senderer" />
  <GraspTextEdit Name="subject" />
  <VPanel Name="TimePanel" />
  <VPanel Name="CreateTimePanel" />
  <GraspDateEdit Name="CreateBeginDate" />
  <GraspDateEdit Name="CreateEndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
