<Form>
  <Label Name="Lable" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Btype" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VPanel Name="ChoseStr" />
  <RadioButtonList Name="ChoseBill" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
