<Form>
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="Name" />
  <GraspTextEdit Name="PinyinCode" />
  <CheckBox Name="IncreaseNumber" />
  <GraspDropDownEdit Name="ChangeMode" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspXWSelectorEdit Name="Ftype" />
  <GraspMemoEdit Name="FDComment" />
  <GraspButton Name="Confirm" Text="执行保存前校验数据" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
