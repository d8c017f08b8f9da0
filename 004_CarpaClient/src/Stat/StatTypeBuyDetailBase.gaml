<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="lblReport" />
  <Label Name="lblDate" />
  <cc:RFGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
    <Column DataField="taxge" />
    <Column DataField="nprice" />
    <Column DataField="ntotal" />
    <Column DataField="ntaxtotal" />
    <Column DataField="ntaxge" />
    <Column DataField="stypeid" />
    <Column DataField="pretotal" />
    <Column DataField="npretotal" />
    <Column DataField="discountge" />
    <Column DataField="ndiscountge" />
    <Column DataField="customassist" />
    <XWBaseInfoColumn DataField="ptypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnBillType" Text="doBillType" />
</Form>
