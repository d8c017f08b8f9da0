<Form>
  <Label Name="MarkTitle" />
  <GraspGrid Name="GridBill" />
  <GraspGrid Name="GridDetails" />
  <GraspButton Name="__graspButton1" Text="DoSearch" />
  <GraspButton Name="__graspButton2" Text="全选" />
  <GraspButton Name="__graspButton3" Text="全不选" />
  <GraspButton Name="BtnOK" Text="确定" />
</Form>
