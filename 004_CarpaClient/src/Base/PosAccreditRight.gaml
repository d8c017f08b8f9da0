<Form>
  <Label Name="TabName" />
  <Label Name="lblMdName" />
  <TreeView Name="tree" />
  <PageControl Name="tab" />
  <GraspGrid Name="GridPtype" />
  <GraspGrid Name="GridBtype" />
  <GraspGrid Name="GridAccount" />
  <GraspButton Name="__graspButton1" Text="DoSelect" />
  <GraspButton Name="__graspButton2" Text="DoAllSelect" />
  <GraspButton Name="__graspButton3" Text="DoClear" />
  <GraspButton Name="btnclose" Text="DoClose" />
</Form>
