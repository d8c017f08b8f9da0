<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="cqys" />
  <TextLabel Name="cqyf" />
  <TextLabel Name="ncqys" />
  <TextLabel Name="ncqyf" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
