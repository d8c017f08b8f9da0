<Form>
  <DropDownEdit Name="WaveType" />
  <VPanel Name="Myself" />
  <GraspDateEdit Name="BeginDate" />
  <DropDownEdit Name="CycleType" />
  <NumberEdit Name="CycleNo" />
  <HPanel Name="ChooseTime" />
  <DropDownEdit Name="ChooseYear" />
  <DropDownEdit Name="ChooseMonth" />
  <Label Name="Month" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
