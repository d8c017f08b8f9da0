<Form>
  <Hotkey Name="__hotkey1" />
  <Label Name="UserName" />
  <CheckBox Name="chkStart" Text="DoChange" />
  <XWGrid Name="GridEmploye" />
  <XWGrid Name="GridPrice" />
  <GraspButton Name="Select" Text="DoSelectClick" />
  <GraspButton Name="SelectAll" Text="DoSelectAllClick" />
  <GraspButton Name="Clear" Text="DoClearClick" />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
</Form>
