<Form>
  <Label Name="TitleLab" />
  <GraspMemoEdit Name="Mmo1" />
  <Label Name="LableNote" />
  <GraspButton Name="OkBtn" Text="DoOK" />
</Form>
