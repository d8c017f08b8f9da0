<Form>
  <TextEdit Name="Number" />
  <DropDownEdit Name="BillVchType" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <TextEdit Name="Summary" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
