<Form>
  <Label Name="PageTitle" />
  <VPanel Name="Panel" />
  <Label Name="OldName" />
  <TextEdit Name="NewName" />
  <GraspButton Name="__graspButton1" Text="Checks run in order" />
</Form>
