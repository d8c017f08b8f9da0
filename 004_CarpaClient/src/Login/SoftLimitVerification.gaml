<Form>
  <GraspTextEdit Name="DepartmentName" />
  <GraspTextEdit Name="Region" />
  <GraspTextEdit Name="MachineID" />
  <GraspTextEdit Name="VerfifyCode" />
  <GraspButton Name="btnOK" />
  <GraspCancelButton Name="btnCancel" Text="ClickCancel" />
</Form>
