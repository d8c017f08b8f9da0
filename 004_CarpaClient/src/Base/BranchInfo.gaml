<Form>
  <Label Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="branchReport" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnQuery" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="btnQueryHistory" Text="doQueryHistory" />
</Form>
