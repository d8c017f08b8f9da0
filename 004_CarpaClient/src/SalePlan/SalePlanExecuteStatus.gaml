<Form>
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <Button Name="Selbtn" Text="DoSaleChoose" />
  <Button Name="Chabtn" Text="切换是否达成" />
  <Button Name="Detbtn" Text="查看订单明细" />
</Form>
