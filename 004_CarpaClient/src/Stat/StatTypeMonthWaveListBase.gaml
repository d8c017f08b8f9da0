<Form>
  <Label Name="lblReport" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
</Form>
