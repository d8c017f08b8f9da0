<Form>
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="DataBaseName" />
  <GraspButton Name="__graspButton1" Text="取消" />
</Form>
