<Form>
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="PinyinCode" />
  <CheckBox Name="IncreaseNumber" />
  <GraspMemoEdit Name="FDComment" />
  <GraspButton Name="Confirm" Text="确定按钮操作" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
