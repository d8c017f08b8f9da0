<Form>
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspButton Name="Query1" />
  <DropDownEdit Name="ErpStatue" />
  <DropDownEdit Name="PosStatue" />
  <GraspButton Name="Query" Text="查询" />
  <GraspGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="__graspButton1" Text="DoAllChoose" />
  <GraspButton Name="__graspButton2" Text="DoReverse" />
  <GraspButton Name="__graspButton3" Text="同步事件" />
  <HPanel Name="BottomRightLeft" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
