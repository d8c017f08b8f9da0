<Form>
  <HiddenField Name="SelectedItems" />
  <HiddenField Name="SelectedItems1" />
  <HiddenField Name="Pc" />
  <HiddenField Name="gridtype" />
  <HiddenField Name="sfullname" />
  <HiddenField Name="bfullname" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DropDownEdit Name="billtype" DataField="billtype" />
  <DropDownEdit Name="chk" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="BSelector" />
  <Button Name="btnQuery" Text="查询" />
  <XWGrid Name="grid1">
    <MultiSelectColumn Name="__卍grid1卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn1" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn6" />
  </XWGrid>
  <DropDownEdit Name="PriceType" />
  <CheckBox Name="ImporStock" />
  <CheckBox Name="ImporSerial" />
  <CheckBox Name="NoPrice" />
  <Button Name="__button1" Text="选中的明细与单据交回调用的单据" />
</Form>
