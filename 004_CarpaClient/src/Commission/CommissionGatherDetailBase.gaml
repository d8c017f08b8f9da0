<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="TypeField" />
  <HiddenField Name="inputType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="anprice" />
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="totalinmoney" />
    <Column DataField="qty" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <Button Name="btnShowBill" Text="单据预览" />
  <Button Name="btnOrder" Text="排序设置" />
</Form>
