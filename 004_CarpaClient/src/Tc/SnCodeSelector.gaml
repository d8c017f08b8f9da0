<Form>
  <Label Name="PageTitle" />
  <GraspGrid Name="Grid" />
  <Label Name="lblSnNo" />
  <GraspButton Name="BtnOK" Text="DoOK" />
</Form>
