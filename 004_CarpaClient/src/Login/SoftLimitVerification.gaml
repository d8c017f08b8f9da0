<Form>
  <GraspTextEdit Name="DepartmentName" />
  <GraspTextEdit Name="Region" />
  <GraspTextEdit Name="MachineID" />
  <GraspTextEdit Name="VerfifyCode" />
  <GraspCancelButton Name="btnCancel" Text="ClickCancel" />
</Form>
