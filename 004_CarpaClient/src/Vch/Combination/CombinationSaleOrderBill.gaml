<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="hintLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查看下单明细" />
  <Button Name="loadOrderBill" Text="查看订单" />
</Form>
