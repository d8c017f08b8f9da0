<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <Column DataField="limit" />
    <Column DataField="arlimit" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Print" />
  <Button Name="__button1" Text="查询条件" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="查看明细帐" />
  <Button Name="__button3" Text="查看对账帐" />
</Form>
