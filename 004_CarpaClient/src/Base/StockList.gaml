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
  <XWNextLayerButton Name="layername" Text="Only parid moves here" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCategory" Text="doCategory" />
  <Button Name="btnLine" Text="doLine" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="After start" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnBatchDelete" Text="doBatchDelete" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="__button2" Text="进入自定义栏目页面" />
</Form>
