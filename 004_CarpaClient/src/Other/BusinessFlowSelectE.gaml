<Form>
  <ListBox Name="EmployeeFlow" />
  <GraspButton Name="__graspButton1" Text="doAddClick" />
  <GraspButton Name="Deleted" Text="doDelClick" />
</Form>
