<Form>
  <HiddenField Name="MSTypeId" />
  <HiddenField Name="USFullName" />
  <HiddenField Name="USTypeId" />
  <HiddenField Name="SysIniDate" />
  <HPanel Name="acPanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Label Name="CreateType" />
  <CheckBox Name="CKbusiness" Text="OnCreateTypeChanged" />
  <CheckBox Name="CKaccount" Text="OnCreateTypeChanged" />
  <Label Name="iniLabel" />
  <Button Name="backcreateaccount" Text="点生成按钮" />
</Form>
