<Form>
  <Label Name="Title" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="DoOk" />
</Form>
