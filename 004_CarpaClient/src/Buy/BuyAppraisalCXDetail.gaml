<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lbldata" />
  <cc:RFGrid Name="grid">
    <Column DataField="discountprice" />
    <Column DataField="ndiscountprice" />
    <Column DataField="total" />
    <Column DataField="ntotal" />
    <Column DataField="taxtotal" />
    <Column DataField="ntaxtotal" />
    <Column DataField="taxmoney" />
    <Column DataField="ntaxmoney" />
    <Column DataField="invoicemoneyex" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnShowBill" Text="查看单据" />
  <Button Name="btnBillType" Text="单据类型过滤" />
</Form>
