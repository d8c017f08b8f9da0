<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="Label" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="grid双击事件" />
</Form>
