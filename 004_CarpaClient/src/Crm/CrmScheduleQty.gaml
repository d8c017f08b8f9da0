<Form>
  <GraspTextEdit Name="subject" />
  <GraspTextEdit Name="caltext" />
  <VPanel Name="TimePanel" />
  <VPanel Name="CreateTimePanel" />
  <GraspDateEdit Name="CreateBeginDate" />
  <GraspDateEdit Name="CreateEndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="SaveBtn" Text="确定" />
</Form>
