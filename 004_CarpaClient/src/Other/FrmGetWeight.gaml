<Form>
  <Label Name="PageTitle" />
  <NumberEdit Name="inputWight" />
  <GraspButton Name="BtnInput" Text="DoInput" />
  <GraspButton Name="BtnOK" Text="DoOK" />
</Form>
