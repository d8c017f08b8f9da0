<Form>
  <GraspTextEdit Name="Fullname" />
  <GraspTextEdit Name="UserCode" />
  <GraspTextEdit Name="NamePY" />
  <CheckBox Name="Negative" />
  <CheckBox Name="IncreaseNumber" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="Confirm" Text="点保存按键" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
