<Form>
  <HiddenField Name="parid" />
  <Label Name="path" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid" />
  <ReportAction Name="acReport" />
  <Button Name="btnAdd" Text="添加" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="btnDel" Text="删除" />
  <Button Name="btnOrder" Text="保存顺序" />
  <Button Name="btnUp" Text="上移处理" />
  <Button Name="btnDown" Text="下移处理" />
</Form>
