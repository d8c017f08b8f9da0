<Form>
  <HiddenField Name="SelectedItems" />
  <HiddenField Name="BillType" />
  <HiddenField Name="gridtype" />
  <HiddenField Name="canedit" />
  <HiddenField Name="sfullname" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="RequestDate" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="Btype" />
  <Button Name="btnQuery" Text="查询按钮点击事件" />
  <XWGrid Name="grid1">
    <MultiSelectColumn Name="__卍grid1卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="确认按钮点击事件" />
</Form>
