<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="lblStype" />
  <TextLabel Name="StypeName" />
  <TextLabel Name="StockName" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnShowRedBill" Text="doShowRedBill" />
</Form>
