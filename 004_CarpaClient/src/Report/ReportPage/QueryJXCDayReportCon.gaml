<Form>
  <VPanel Name="BaseTypePanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <CheckBox Name="SaveData" Text="Switches between range mode" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
