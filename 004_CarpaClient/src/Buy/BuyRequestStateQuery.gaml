<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HPanel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="costtotal" />
    <Column DataField="costprice" />
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnshow" Text="doShowBill" />
</Form>
