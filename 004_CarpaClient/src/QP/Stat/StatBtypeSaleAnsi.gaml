<Form>
  <Label Name="queryDate" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilv" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
</Form>
