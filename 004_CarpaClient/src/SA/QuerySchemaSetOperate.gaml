<Form>
  <TextEdit Name="schemename" DataField="schemename" />
  <RadioButtonList Name="combinerule" />
  <TextEdit Name="schemeexplain" DataField="schemeexplain" />
  <CheckBox Name="chkusercode" />
  <CheckBox Name="chkfullname" />
  <VPanel Name="VPServer" />
  <TextEdit Name="txtIp" />
  <TextEdit Name="txtInstanceName" />
  <TextEdit Name="txtport" />
  <TextEdit Name="txtConName" />
  <PasswordEdit Name="txtConPwd" />
  <Button Name="btnConnect" Text="DoConnect" />
  <DataGrid Name="gridZtList" />
  <VPanel Name="VPOperate" />
  <Button Name="btnAdd" Text="Copies the picked database row into the selected grid" />
  <Button Name="btnRemove" Text="DoRemove" />
  <VPanel Name="VPSelected" />
  <DataGrid Name="gridZtSelected" />
  <DataGrid Name="gridZtView" />
  <Button Name="btnOk" Text="Checks run in order" />
</Form>
