<Form>
  <DropDownEdit Name="ColumnName" />
  <TextEdit Name="Values" />
  <NumberEdit Name="MinValue" />
  <NumberEdit Name="MaxValue" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
