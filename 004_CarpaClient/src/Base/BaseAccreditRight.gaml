<Form>
  <Label Name="TabName" />
  <Label Name="lblUserName" />
  <TreeView Name="tree" />
  <PageControl Name="tab" />
  <GraspGrid Name="GridPtype" />
  <GraspGrid Name="GridBtype" />
  <GraspGrid Name="GridKtype" />
  <GraspGrid Name="GridDtype" />
  <GraspGrid Name="GridAccount" />
  <GraspButton Name="__graspButton1" Text="选中当前行按钮单击事件" />
  <GraspButton Name="__graspButton2" Text="全部选中按钮单击事件" />
  <GraspButton Name="__graspButton3" Text="清空按钮单击事件" />
  <GraspButton Name="__graspButton4" Text="帮助按键单击事件" />
  <GraspButton Name="btnclose" Text="关闭按钮单击事件" />
</Form>
