<Form>
  <Label Name="PageTitle" />
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="NamePY" />
  <CheckBox Name="IncreaseNumber" />
  <VPanel Name="CustomFields" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="ByYourself" Text="扩展按钮事件" />
  <GraspButton Name="Confirm" Text="确定按钮事件" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
