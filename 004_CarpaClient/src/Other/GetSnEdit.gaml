<Form>
  <Label Name="PageTitle" />
  <Label Name="ptype" DataField="ptype" />
  <Label Name="ktype" DataField="ktype" />
  <Label Name="sltype" DataField="sltype" />
  <Label Name="qty" DataField="qty" />
  <Label Name="accqty" />
  <HPanel Name="InputSnPanel" />
  <GraspTextEdit Name="inputStart" />
  <GraspTextEdit Name="inputEnd" />
  <CheckBox Name="batchInput" Text="batchInput_Change" />
  <GraspGrid Name="Grid" />
  <RadioButtonList Name="ChooseType" />
  <GraspButton Name="BtnChooseAll" Text="DoChooseAll" />
  <GraspButton Name="BtnClearAll" Text="DoClearAll" />
  <GraspButton Name="BtnDelCur" Text="__rowIndex-based row refs and the qty label are refreshed from the grid after deletion" />
  <GraspButton Name="BtnDelAll" Text="DoDeleteAll" />
  <GraspButton Name="BtnInputSn" Text="The handler is attached after ExecuteModal" />
  <GraspButton Name="BtnOK" Text="Enforces the limit of 1000 serials per product except in D" />
  <Hotkey Name="__hotkey1" />
</Form>
