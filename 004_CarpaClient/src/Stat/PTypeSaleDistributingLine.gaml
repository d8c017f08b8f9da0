<Form>
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
  <Label Name="lblStartDate" />
  <Label Name="lblendDate" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <ReportAction Name="tAllReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doInput" />
  <Button Name="btnMx" Text="商品的销售分布明细" />
  <Button Name="btnorderby" Text="doorderyby" />
</Form>
