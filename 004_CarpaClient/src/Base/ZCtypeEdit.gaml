<Form>
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="ZCPYM" />
  <GraspXWSelectorEdit Name="PHR" />
  <GraspTextEdit Name="PlateNumber" />
  <CheckBox Name="IncreaseNumber" />
  <GraspMemoEdit Name="ZCComment" />
  <GraspButton Name="ByYourself" />
  <GraspButton Name="Confirm" Text="点击确定时候的动作" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
