<Form>
  <Label Name="querydate" DataField="querydate" />
  <XWGrid Name="grid" />
  <Button Name="__button3" Text="查询合计" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="查询明细" />
</Form>
