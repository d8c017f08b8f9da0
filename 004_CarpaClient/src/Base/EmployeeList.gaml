<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid">
    <Column DataField="tichengrate" />
  </XWGrid>
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" Text="Unlike a double-click" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCategory" Text="doCategory" />
  <Button Name="btnLine" Text="doLine" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btndelete" Text="doDelete" />
  <Button Name="btnBatchDelete" Text="doBatchDelete" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="__button2" Text="doCustom" />
</Form>
