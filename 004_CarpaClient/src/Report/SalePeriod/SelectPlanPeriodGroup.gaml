<Form>
  <Hotkey Name="__hotkey1" />
  <GraspGrid Name="grid" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="DoOK" />
  <GraspButton Name="__graspButton1" Text="DoCancel" />
</Form>
