<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <HPanel Name="HPanel" />
  <TextLabel Name="ptype" DataField="ptype" />
  <TextLabel Name="ktype" DataField="ktype" />
  <cc:RFGrid Name="grid">
    <Column DataField="inprice" />
    <Column DataField="outprice" />
    <Column DataField="outtotal" />
    <Column DataField="intotal" />
  </cc:RFGrid>
  <Button Name="__button1" Text="显示原始单" />
</Form>
