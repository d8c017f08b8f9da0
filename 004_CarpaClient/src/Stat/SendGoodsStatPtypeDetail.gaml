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
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnFilter" Text="筛选" />
  <Button Name="btnBillType" Text="doBillType" />
</Form>
