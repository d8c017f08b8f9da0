<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="进货单下载" />
  <Button Name="__button3" Text="进货单下载条件录入" />
  <Button Name="__button4" Text="生成采购入库单" />
</Form>
