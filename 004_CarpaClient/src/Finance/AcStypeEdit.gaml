<Form>
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <CheckBox Name="IncreaseNumber" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="ByYourself" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
