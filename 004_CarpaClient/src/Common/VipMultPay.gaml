<Form>
  <GraspGrid Name="Grid" />
  <GraspButton Name="btnVipCard" Text="DoVipCard" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="DoOK" />
  <GraspButton Name="__graspButton1" Text="DoCancel" />
  <Hotkey Name="KeyF2" />
</Form>
