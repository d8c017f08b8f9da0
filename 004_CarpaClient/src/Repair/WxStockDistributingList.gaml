<Form>
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="__xWPrintButton1" Text="doFullReportBeforeExecute" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="双击打开设备信息" />
  <Button Name="__button2" Text="doQuery" />
</Form>
