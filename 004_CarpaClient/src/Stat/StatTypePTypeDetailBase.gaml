<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="ptotal" />
    <Column DataField="atotal" />
    <XWBaseInfoColumn DataField="ptypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnRed" Text="Flips chkRed between 0 and 1 using the pager's current value" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnBillType" Text="doBillType" />
</Form>
