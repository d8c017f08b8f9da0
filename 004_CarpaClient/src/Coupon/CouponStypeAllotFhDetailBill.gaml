<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
