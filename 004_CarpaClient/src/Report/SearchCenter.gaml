<Form>
  <Label Name="FromLable" />
  <PageControl Name="PageControl" />
  <DropDownEdit Name="Type" />
  <TreeView Name="Tree" />
  <TabPage Name="QueryTab" />
  <TextEdit Name="ReportName" />
  <GraspButton Name="__graspButton1" Text="Fills the list from the report-name text" />
  <ListBox Name="TheList" />
  <Image Name="Image" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Execute" Text="DoExecute" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspCancelButton Name="Close" />
</Form>
