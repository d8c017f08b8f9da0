<Form>
  <GraspGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="第一步" />
  <GraspButton Name="__graspButton2" Text="DoPrintSet" />
  <GraspButton Name="__graspButton3" Text="DoLabelPrint" />
  <GraspButton Name="__graspButton4" Text="8、删除明细" />
  <GraspButton Name="__graspButton5" Text="删除所有" />
  <GraspButton Name="__graspButton6" Text="10.保存" />
  <GraspCancelButton Name="btnCancel" />
  <BarcodePrint Name="XWBarcodePrint" />
</Form>
