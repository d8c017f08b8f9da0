<Form>
  <HiddenField Name="MSTypeId" />
  <HiddenField Name="USFullName" />
  <HiddenField Name="USTypeId" />
  <HiddenField Name="SysIniDate" />
  <Label Name="Message" />
  <HPanel Name="acPanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <CheckBox Name="chkendinitial" />
  <Label Name="CreateType" />
  <CheckBox Name="CKbusiness" Text="OnCreateTypeChanged" />
  <CheckBox Name="CKaccount" Text="OnCreateTypeChanged" />
  <Label Name="iniLabel" />
  <Button Name="createaccount" Text="doCreate" />
</Form>
