<Form>
  <HPanel Name="TopPanel" />
  <Label Name="PageTitle" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="View" Text="DoView" />
  <GraspButton Name="AddNew" Text="DoAdd" />
  <GraspButton Name="CopyNew" Text="DoCopy" />
  <GraspButton Name="Edit" Text="DoEdit" />
  <GraspButton Name="Delete" Text="DoDelete" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspButton Name="Cancel" Text="DoCancel" />
</Form>
