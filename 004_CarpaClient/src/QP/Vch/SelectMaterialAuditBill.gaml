<Form>
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="IfCostPrice" />
  <HiddenField Name="SelectedItems" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="dtype" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
</Form>
