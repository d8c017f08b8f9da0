<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblReport" />
  <Label Name="lbldata" />
  <cc:RFGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="invoicecosttotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnShowBill" Text="单据查看事件触发函数" />
  <Button Name="btnFilter" Text="过滤数据的方法" />
  <Button Name="btnBillType" Text="选择单据类型事件" />
</Form>
