<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="查看明细单据浏览器事件" />
  <Button Name="__button3" Text="结算所选单据事件" />
</Form>
