<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <HPanel Name="HPanel" />
  <TextLabel Name="ptype" DataField="ptype" />
  <TextLabel Name="ktype" DataField="ktype" />
  <cc:RFGrid Name="grid">
    <Column DataField="outtotal" />
    <Column DataField="outprice" />
  </cc:RFGrid>
  <XWPrintButton Name="print" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
