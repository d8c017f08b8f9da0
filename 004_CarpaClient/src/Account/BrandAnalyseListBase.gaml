<Form>
  <Label Name="DateLable" />
  <XWGrid Name="grid">
    <Column DataField="salecost" />
    <Column DataField="maoli" />
    <Column DataField="bqmaoli" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnQuery" Text="查询字段输入" />
  <Button Name="btnConfig" Text="配置单据明细类型" />
  <Button Name="btnDetail" Text="doDetail" />
</Form>
