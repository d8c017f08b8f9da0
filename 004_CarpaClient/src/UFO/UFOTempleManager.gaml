<Form>
  <Label Name="lblTitle" />
  <TreeView Name="tree" />
  <XWGrid Name="grid">
    <Column DataField="stypename" />
  </XWGrid>
  <Button Name="btnAdd" Text="新建模板方法" />
  <Button Name="btnCopy" Text="模板复制" />
  <Button Name="btnEdit" Text="修改模板名称" />
  <Button Name="btnDelete" Text="删除模板" />
  <Button Name="btnShare" Text="模板分享" />
  <Button Name="btnQxShare" Text="模板分享" />
  <Button Name="btnSj" Text="打开设计报表" />
  <Button Name="btnImport" Text="模板模块之间的报表导入" />
  <Button Name="btnExport" Text="模板模块之间的报表导出" />
</Form>
