<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="billCode" />
  <XWGrid Name="grid">
    <Column DataField="ptypeid" />
    <Column DataField="discountprice" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
    <Column DataField="taxprice" />
    <Column DataField="qty" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
