<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="打开查询条件页面" />
  <Button Name="btnOutDetail" Text="下级详细" />
</Form>
