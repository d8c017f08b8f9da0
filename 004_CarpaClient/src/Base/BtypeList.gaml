<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="titleLable" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid">
    <Column DataField="arLimit" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <ReportAction Name="report" />
  <XWNextLayerButton Name="layername" Text="doNext" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopyNew" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCategory" Text="doCategory" />
  <Button Name="btnLine" Text="往来" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="__button1" Text="高级查询事件" />
  <MenuItem Name="__menuItem1" Text="doFilterDate" />
  <MenuItem Name="btnImport" Text="导出导入" />
  <MenuItem Name="btnBatchDelete" Text="分类删除" />
  <Button Name="__button2" Text="自定义" />
</Form>
