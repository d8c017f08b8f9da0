<Form>
  <TreeView Name="tree1" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <Button Name="btnAddNew" Text="增加科目" />
  <Button Name="btnCopy" Text="复制科目" />
  <Button Name="btnEdit" Text="编辑科目" />
  <Button Name="btnCatetory" Text="设置会计科目" />
  <Button Name="btnDelete" Text="删除科目" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnShowStopped" Text="Toggles between showing and hiding stopped accounts" />
  <Button Name="btnAssistItemsChange" Text="doAssistItemsChange" />
</Form>
