<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maoliper" />
    <Column DataField="stype" />
  </XWGrid>
  <Button Name="__button1" Text="doShowBill" />
</Form>
