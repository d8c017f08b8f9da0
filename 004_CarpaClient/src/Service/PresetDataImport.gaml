<Form>
  <HiddenField Name="account" />
  <HiddenField Name="accountvalue" />
  <HiddenField Name="subid" DataField="subid" />
  <VPanel Name="first" />
  <VPanel Name="stypepanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <RadioButtonList Name="importtype" />
  <HPanel Name="importpanel" />
  <CheckBox Name="selectedItem1" />
  <CheckBox Name="selectedItem2" />
  <CheckBox Name="selectedItem3" />
  <CheckBox Name="selectedItem4" />
  <VPanel Name="thrid" />
  <DropDownEdit Name="dp_Tables" />
  <Button Name="import" Text="DoImport" />
</Form>
