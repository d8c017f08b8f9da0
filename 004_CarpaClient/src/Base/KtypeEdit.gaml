<Form>
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="NamePY" />
  <GraspTextEdit Name="Address" />
  <GraspTextEdit Name="Person" />
  <GraspTextEdit Name="Tel" />
  <DropDownEdit Name="BeloneMen" />
  <CheckBox Name="Stop" />
  <CheckBox Name="IncreaseNumber" Text="DoLostFocusForBsf" />
  <CheckBox Name="UseStockLocation" Text="UseStockLocation_Change" />
  <VPanel Name="CustomFields" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="ByYourself" Text="DoCustomClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
