<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="__button3" Text="doSort" />
</Form>
