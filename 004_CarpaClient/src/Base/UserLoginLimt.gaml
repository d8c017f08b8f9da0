<Form>
  <HiddenField Name="filter" />
  <Label Name="tablename" />
  <Label Name="UserName" DataField="UserName" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="DeleteBtn" Text="删除选中行" />
  <GraspButton Name="ConfirmBtn" Text="确认按钮点击事件" />
  <GraspCancelButton Name="btnColse" />
</Form>
