<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <TextLabel Name="selectptype" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnShowBill" Text="doShowBill" />
</Form>
