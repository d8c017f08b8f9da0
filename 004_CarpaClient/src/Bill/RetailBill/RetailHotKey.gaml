<Form>
  <Hotkey Name="__hotkey1" />
  <PageControl Name="tab" />
  <TabPage Name="CustomHotKey" />
  <TextEdit Name="SnInputEdit" />
  <RadioButton Name="TakeEffectAfterEnter" />
  <RadioButton Name="TakeEffectImmediately" />
  <TabPage Name="SysHotKey" />
  <GraspButton Name="__graspButton1" Text="DoDefault" />
  <GraspButton Name="__graspButton2" Text="DoOK" />
  <GraspCancelButton Name="btnCancel" />
</Form>
