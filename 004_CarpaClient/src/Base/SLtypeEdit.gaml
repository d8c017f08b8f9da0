<Form>
  <HiddenField Name="KtypeID" />
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="KType" />
  <GraspTextEdit Name="NamePY" />
  <CheckBox Name="Stop" />
  <CheckBox Name="IncreaseNumber" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="Confirm" Text="点保存按键" />
  <CancelButton Name="Cancel" Text="DoCancelClick" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
