<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HPanel" />
  <Label Name="startTime" />
  <Label Name="endTime" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
