<Form>
  <Label Name="lblStype" />
  <TextLabel Name="StypeName" />
  <TextLabel Name="StockName" />
  <Label Name="queryDate" />
  <TextLabel Name="pty" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doSearchRefresh" />
</Form>
