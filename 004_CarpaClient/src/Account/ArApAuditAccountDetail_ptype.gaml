<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="单据范围" />
  <Button Name="HiddenReconciliation" Text="对账状态变更后事件" />
  <Button Name="ShowReconciliation" Text="对账状态变更后事件" />
</Form>
