<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="lblStype" />
  <TextLabel Name="StypeName" />
  <TextLabel Name="StockName" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <XWMenuButton Name="BillSelection" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="CurrentPageSelection" Text="doCurrentPageClick" />
  <MenuItem Name="ReverseSelection" Text="doReverseSelectionClick" />
  <MenuItem Name="AllSelection" Text="doAllSelectionClick" />
  <Button Name="__button2" Text="doDirectToPosStoreSaleDetails" />
  <Button Name="__button3" Text="doDirectToPosSalerSale" />
</Form>
