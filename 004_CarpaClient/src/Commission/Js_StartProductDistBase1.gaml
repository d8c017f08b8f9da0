<Form>
  <Label Name="commossionLable" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReportName" />
</Form>
