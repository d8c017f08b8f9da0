<Form>
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <CheckBox Name="IncreaseNumber" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
