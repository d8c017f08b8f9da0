<Form>
  <HiddenField Name="billnumberids" />
  <HiddenField Name="billtype" />
  <Run Name="RetailRun" />
  <XWGrid Name="grid1" />
  <XWGrid Name="grid2" />
  <XWGrid Name="grid3" />
  <XWPrintButton Name="ReprotName" />
  <ReportAction Name="BillAction" />
  <Button Name="__button1" Text="查看单据连续打印说明" />
</Form>
