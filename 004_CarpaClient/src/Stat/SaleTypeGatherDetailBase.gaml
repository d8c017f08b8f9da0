<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="inputType" DataField="inputType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnOrder" Text="doOrder" />
</Form>
