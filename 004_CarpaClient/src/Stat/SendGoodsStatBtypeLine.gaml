<Form>
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="invoicecosttotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
