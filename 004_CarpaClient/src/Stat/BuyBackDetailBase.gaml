<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="llable" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <cc:RFGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="taxtotal" />
    <Column DataField="taxge" />
    <Column DataField="sharefee" />
    <Column DataField="ncostprice" />
    <Column DataField="ncosttotal" />
    <Column DataField="ntaxge" />
    <Column DataField="ntaxtotal" />
    <Column DataField="customassist" />
    <XWBaseInfoColumn DataField="ptypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnRed" Text="显示红冲单据操作" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnFilter" Text="doFilter" />
</Form>
