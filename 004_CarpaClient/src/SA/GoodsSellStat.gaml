<Form>
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnPre" Text="doPre" />
  <Button Name="btnNext" Text="doNext" />
</Form>
