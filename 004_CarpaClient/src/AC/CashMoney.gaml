<Form>
  <HiddenField Name="Details" />
  <HiddenField Name="BillNumberId" />
  <XWGrid Name="grid">
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
  </XWGrid>
  <Button Name="Reduction" Text="doReduction" />
  <Button Name="AddRow" Text="doAddRow" />
  <Button Name="deleteRow" Text="deleteRow" />
  <Button Name="ok" Text="doSave" />
  <CloseButton Name="close" />
</Form>
