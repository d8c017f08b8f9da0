<Form>
  <GraspTextEdit Name="OperateModule" />
  <GraspTextEdit Name="BusinessAct" />
  <GraspTextEdit Name="IpAddress" />
  <TextEdit Name="OperatorName" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspOkButton Name="OK" Text="DoOkClick" />
</Form>
