<Form>
  <HiddenField Name="billType" DataField="billType" />
  <XWGrid Name="grid">
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
