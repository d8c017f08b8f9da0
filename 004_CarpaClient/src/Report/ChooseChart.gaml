<Form>
  <DropDownEdit Name="WaveType" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
