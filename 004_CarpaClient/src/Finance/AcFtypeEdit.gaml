<Form>
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspTextEdit Name="PinyinCode" />
  <GraspTextEdit Name="Name" />
  <GraspDropDownEdit Name="FDC" />
  <CheckBox Name="CbBtype" />
  <CheckBox Name="CbCash" />
  <CheckBox Name="CbEtype" />
  <CheckBox Name="CbBank" />
  <CheckBox Name="CbDtype" />
  <CheckBox Name="CbCashFlow" />
  <MemoEdit Name="Comment" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
