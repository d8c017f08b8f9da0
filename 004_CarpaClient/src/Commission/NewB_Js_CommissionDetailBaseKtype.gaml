<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lbltitle" />
  <Label Name="NqtyLbl" />
  <Label Name="Nqty" DataField="Nqty" />
  <Label Name="costTotal" />
  <Label Name="costTotal100" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="jsprice" />
    <Column DataField="taxprice" />
    <Column DataField="total" />
    <Column DataField="taxge" />
    <Column DataField="taxtotal" />
    <Column DataField="nprice" />
    <Column DataField="ntaxprice" />
    <Column DataField="ntotal" />
    <Column DataField="ntaxtotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
