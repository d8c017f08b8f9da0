<Form>
  <Label Name="title" />
  <GraspTextEdit Name="ModifyText" />
  <GraspButton Name="__graspButton1" Text="确认按钮点击事件" />
</Form>
