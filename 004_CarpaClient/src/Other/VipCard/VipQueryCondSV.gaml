<Form>
  <VPanel Name="TitlePanel" />
  <XWGrid Name="Grid" />
  <GraspOkButton Name="__graspOkButton1" Text="确定" />
  <GraspCancelButton Name="__graspCancelButton1" Text="取消" />
</Form>
