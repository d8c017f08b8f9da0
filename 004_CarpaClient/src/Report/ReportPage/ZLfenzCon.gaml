<Form>
  <GraspDateEdit Name="EndDate" />
  <DropDownEdit Name="AnalyzeType" />
  <XWGrid Name="Grouping" />
  <XWGrid Name="BtypeGrid" />
  <GraspButton Name="__graspButton1" Text="选择单位" />
  <GraspButton Name="__graspButton2" Text="删除选中单位" />
  <GraspButton Name="__graspButton3" Text="删除全部单位" />
  <GraspButton Name="Confirm" Text="DoOK" />
</Form>
