<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="新增按钮" />
  <Button Name="btnEdit" Text="编辑按钮" />
  <Button Name="btnDelete" Text="删除按钮" />
</Form>
