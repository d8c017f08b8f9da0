<Form>
  <Label Name="lbldata" />
  <XWGrid Name="grid">
    <Column DataField="total" />
    <Column DataField="invoicemoneyex" />
    <Column DataField="invoicemoney" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
