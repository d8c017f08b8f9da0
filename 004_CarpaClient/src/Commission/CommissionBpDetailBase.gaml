<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblReport" />
  <TextLabel Name="lblData" />
  <Label Name="CostTotal" />
  <TextLabel Name="CostTotal00" />
  <cc:RFGrid Name="grid">
    <Column DataField="Stypeid" />
    <Column DataField="costtotal" />
    <Column DataField="totalmoney" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doOrder" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
