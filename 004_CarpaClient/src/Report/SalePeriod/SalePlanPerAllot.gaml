<Form>
  <GraspLabel Name="PageTitle" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" Text="DoCancelClick" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
