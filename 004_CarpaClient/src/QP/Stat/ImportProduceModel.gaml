<Form>
  <HiddenField Name="SelectedItems" />
  <TextEdit Name="modelName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnDisassembly" Text="确认选择" />
</Form>
