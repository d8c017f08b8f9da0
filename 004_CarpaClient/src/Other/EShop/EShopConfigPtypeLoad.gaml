<Form>
  <GraspGrid Name="Grid" />
  <CheckBox Name="UpDateOnLine" />
  <GraspButton Name="__graspButton1" Text="DoSelect" />
  <GraspButton Name="__graspButton2" Text="DoOk" />
</Form>
