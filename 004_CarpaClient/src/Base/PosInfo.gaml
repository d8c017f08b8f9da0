<Form>
  <Label Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="posReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="This passes the selected row to doShowPosInfo" />
  <Button Name="btnCopy" Text="复制" />
  <Button Name="BtnUnBind" Text="UnBind" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnQuery" Text="查询条件" />
  <Button Name="btnStart" Text="doBtnStart" />
  <Button Name="btnStop" Text="doBtnStop" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="btnBankCardItems" Text="doSetBankCardItems" />
</Form>
