<Form>
  <Label Name="SelectMen" />
  <TreeView Name="tree" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="DoSelect" />
  <GraspButton Name="__graspButton2" Text="DoAllSelect" />
  <GraspButton Name="__graspButton3" Text="DoClear" />
  <GraspButton Name="__graspButton4" Text="DoHelp" />
  <GraspButton Name="btnclose" Text="关闭" />
</Form>
