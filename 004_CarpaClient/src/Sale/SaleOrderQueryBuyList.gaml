<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="SaleOrderQueryBuyList" />
  <Button Name="btnFilter" Text="doQuery" />
</Form>
