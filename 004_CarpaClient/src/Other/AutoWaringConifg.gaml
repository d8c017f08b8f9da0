<Form>
  <GraspButton Name="Warn1" Text="The button name decides the list mode" />
  <GraspButton Name="Warn2" Text="The button name decides the list mode" />
  <GraspButton Name="Warn3" Text="The button name decides the list mode" />
  <GraspButton Name="Warn4" Text="The button name decides the list mode" />
  <GraspButton Name="Warn5" Text="The button name decides the list mode" />
  <GraspButton Name="Warn6" Text="The button name decides the list mode" />
  <GraspButton Name="Warn7" Text="The button name decides the list mode" />
  <GraspButton Name="Warn8" Text="The button name decides the list mode" />
  <GraspButton Name="Warn9" Text="The button name decides the list mode" />
  <GraspButton Name="Warn10" Text="The button name decides the list mode" />
  <GraspButton Name="Warn11" Text="The button name decides the list mode" />
  <GraspButton Name="Warn12" Text="The button name decides the list mode" />
  <GraspButton Name="__graspButton1" Text="Opens the list at the first category with pending items" />
</Form>
