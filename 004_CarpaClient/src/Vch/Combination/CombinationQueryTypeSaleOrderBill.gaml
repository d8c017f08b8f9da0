<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="CombinationQueryTypeSaleOrderInput" />
  <Button Name="btnFilter" Text="查询处理" />
</Form>
