<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <Column DataField="ar" />
    <Column DataField="ap" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Print" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
