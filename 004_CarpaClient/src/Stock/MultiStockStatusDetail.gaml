<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdateLb" />
  <Label Name="enddateLb" />
  <Label Name="curTotalLb" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
