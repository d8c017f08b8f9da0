<Form>
  <Label Name="lblTitle" />
  <Label Name="lbldata" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="btnPre" Text="doPre" />
  <Button Name="btnNext" Text="doNext" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
</Form>
