<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="customassist" />
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="ptotal" />
    <Column DataField="atotal" />
    <Column DataField="GoodsNumber" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnFilter" Text="DoInput" />
  <Button Name="btnRed" Text="红冲单据" />
  <Button Name="btnShowBill" Text="doShowBill" />
</Form>
