<Form>
  <Label Name="Lable" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspTextEdit Name="XLH" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <RadioButtonList Name="RbList" />
  <GraspOkButton Name="__graspOkButton1" Text="Fills result with the report filters" />
</Form>
