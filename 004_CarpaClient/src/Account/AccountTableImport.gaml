<Form>
  <Label Name="lblTitle" />
  <DropDownEdit Name="dp_Tables" />
  <Button Name="btn_Import" Text="doImport" />
  <Button Name="btn_View" Text="doView" />
  <HPanel Name="importpanel" />
  <CheckBox Name="selectedItem1" />
  <CheckBox Name="selectedItem2" />
  <CheckBox Name="selectedItem3" />
  <CheckBox Name="selectedItem4" />
  <XWGrid Name="Grid">
    <MultiSelectColumn Name="__卍Grid卍multiSelectColumn1" />
  </XWGrid>
</Form>
