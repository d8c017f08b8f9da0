<Form>
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <CheckBox Name="VchType1" />
  <CheckBox Name="VchType2" />
  <CheckBox Name="VchType3" />
  <CheckBox Name="VchType4" />
  <CheckBox Name="VchType5" />
  <GraspButton Name="Confirm" Text="Confirm" />
</Form>
