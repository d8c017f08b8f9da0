<Form>
  <HiddenField Name="PriceID" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <Column DataField="sfullname" />
    <Column DataField="free" />
  </XWGrid>
  <Button Name="SelectAll" Text="全选" />
  <Button Name="Search" Text="查询" />
  <Button Name="PriceChange" Text="价格调整" />
  <Button Name="PriceModify" Text="修改" />
  <Button Name="GeneratePriceBill" Text="生成新表" />
  <Button Name="Delete" Text="删除" />
  <Button Name="Aduit" Text="审核" />
  <Button Name="Stop" Text="作废" />
  <Button Name="DeleteStop" Text="清除作废" />
  <Button Name="ReverseAudit" Text="反审核" />
  <Button Name="BatchReverseAudit" Text="批量反审核" />
</Form>
