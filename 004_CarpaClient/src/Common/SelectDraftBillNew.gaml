<Form>
  <HiddenField Name="SelectedItems" />
  <HiddenField Name="SelectedBill" />
  <HiddenField Name="billtype" DataField="billtype" />
  <HiddenField Name="gridtype" />
  <HiddenField Name="canedit" />
  <HiddenField Name="sfullname" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextEdit Name="billcode" />
  <CheckBox Name="NotUseComplet" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWGrid Name="grid1">
    <MultiSelectColumn Name="__卍grid1卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
    <Column DataField="price" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
</Form>
