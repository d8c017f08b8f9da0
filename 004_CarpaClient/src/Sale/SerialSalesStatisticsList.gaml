<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="buyprice" />
    <Column DataField="maoli" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnFilterBillType" Text="doFilterBillType" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnReCalS" Text="doReCalSerial" />
  <Button Name="btnExplain" Text="doExplain" />
</Form>
