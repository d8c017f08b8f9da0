<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <Column DataField="sendtotal" />
    <Column DataField="rectotal" />
    <Column DataField="misstotal" />
    <Column DataField="goodscosttotal" />
  </XWGrid>
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="快速搜索" />
  <Button Name="btnPtypeDetail" Text="doPtypeDetail" />
  <Button Name="btnOutDetail" Text="显示出库入库明细" />
</Form>
