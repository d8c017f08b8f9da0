<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
