<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblReport" />
  <Label Name="NqtyLbl" />
  <Label Name="Nqty" DataField="Nqty" />
  <Label Name="lblCostPrice" />
  <Label Name="lblCostTotal" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="Stypeid" />
    <Column DataField="addtotal" />
    <Column DataField="dectotal" />
    <Column DataField="jetotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doOrder" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
