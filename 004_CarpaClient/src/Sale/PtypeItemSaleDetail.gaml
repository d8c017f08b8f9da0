<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid">
    <Column DataField="stype" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doOrder" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
