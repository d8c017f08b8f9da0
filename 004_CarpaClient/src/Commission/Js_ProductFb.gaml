<Form>
  <Label Name="lblReport" />
  <Label Name="headTitle" />
  <Label Name="tbheadTitle" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
</Form>
