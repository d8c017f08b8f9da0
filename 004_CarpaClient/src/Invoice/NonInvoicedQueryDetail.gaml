<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
