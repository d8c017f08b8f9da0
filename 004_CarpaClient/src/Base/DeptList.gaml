<Form>
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="enableEdit" />
  <HiddenField Name="Custom" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" Text="doNext" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCatetory" Text="doCategory" />
  <Button Name="btnLine" Text="doLine" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnBatchDelete" Text="doBatchDelete" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="__button2" Text="doCustom" />
</Form>
