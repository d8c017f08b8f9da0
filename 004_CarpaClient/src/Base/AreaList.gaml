<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" Text="doNext" />
  <Button Name="btnAddNew" Text="添加" />
  <Button Name="btnCopy" Text="复制" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="btnCatetory" Text="添加地区分类" />
  <Button Name="btnLine" Text="显示分类" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="显示停用" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnBatchDelete" Text="批量删除" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="__button2" Text="doCustom" />
</Form>
