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
  <Button Name="btnFilter" Text="Opens a range filter matching the current statistics type" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
