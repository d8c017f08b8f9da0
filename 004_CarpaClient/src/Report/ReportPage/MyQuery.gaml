<Form>
  <ListBox Name="GroupList" />
  <GraspButton Name="AddNew" Text="DoAdd" />
  <GraspButton Name="ReName" Text="RenameGroup" />
  <GraspButton Name="Delete" Text="DoDelete" />
  <GraspButton Name="AutoGroup" Text="AutoGroup" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
