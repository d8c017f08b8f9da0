<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="AssetStorageLocation" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="添加行事件" />
  <Button Name="btnEdit" Text="编辑行事件" />
  <Button Name="btnDelete" Text="删除行事件" />
</Form>
