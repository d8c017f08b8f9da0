<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lbldata" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
