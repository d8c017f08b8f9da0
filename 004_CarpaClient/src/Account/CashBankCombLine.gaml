<Form>
  <Label Name="titlelog" />
  <TextLabel Name="txtStartDate" />
  <TextLabel Name="txtEndDate" />
  <TextLabel Name="sfullname" />
  <TextLabel Name="CidName" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <ReportAction Name="tAllReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
