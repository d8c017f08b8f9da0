<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="dbname" DataField="dbname" />
  <HiddenField Name="atypeTitle" />
  <Label Name="cxrq" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="etypeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doGridPagerRefresh" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="__button1" Text="doExplain" />
</Form>
