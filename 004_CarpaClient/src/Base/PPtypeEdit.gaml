<Form>
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="NamePY" />
  <CheckBox Name="IncreaseNumber" />
  <VPanel Name="CustomFields" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="ByYourself" Text="DoCustomClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
