<Form>
  <Label Name="PageTitle" />
  <GraspDropDownEdit Name="Year" />
  <GraspXWSelectorEdit Name="Dtype" />
  <CheckBox Name="Charged" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
