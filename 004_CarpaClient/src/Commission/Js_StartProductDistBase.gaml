<Form>
  <Label Name="commossionLable" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReportName" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
</Form>
