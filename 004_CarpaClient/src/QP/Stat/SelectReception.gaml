<Form>
  <HiddenField Name="SelectedItems" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="etype" />
  <XWSelectorEdit Name="dtype" />
  <TextEdit Name="billcode" DataField="billcode" />
  <Button Name="btnQuery" Text="doTypeChange" />
  <XWGrid Name="grid1" />
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
</Form>
