<Form>
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="queryDate" />
  <XWGrid Name="grid">
    <Column DataField="sum_total" />
    <Column DataField="sum_taxtotal" />
    <Column DataField="taxge" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="参数设置" />
  <Button Name="btnBillType" Text="选择单据类型" />
  <Button Name="__button2" Text="更多条件按钮事件" />
  <Button Name="btnMx" Text="明细" />
  <Button Name="btnSaleTotalDetail" Text="明细" />
</Form>
