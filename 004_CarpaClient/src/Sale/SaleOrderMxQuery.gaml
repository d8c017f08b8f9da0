<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="hintLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="loadOrderBill" Text="doLoadOrderBill" />
  <Button Name="__button2" Text="doExecPro" />
</Form>
