<Form>
  <Label Name="PageTitle" />
  <Label Name="Period" DataField="Period" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
