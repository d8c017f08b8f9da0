<Form>
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="inputType" DataField="inputType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <XWGrid Name="grid">
    <Column DataField="StypeID" />
    <Column DataField="pqty" />
    <Column DataField="pricetotal" />
    <Column DataField="aqty" />
    <Column DataField="antantotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="price" />
    <Column DataField="taxprice" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
    <Column DataField="taxge" />
    <Column DataField="totalinmoney" />
    <Column DataField="costprice" />
    <Column DataField="sumcosttotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnOrder" Text="doOrder" />
</Form>
