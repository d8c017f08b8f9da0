<Form>
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnSearch" Text="Queries the list again" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDisplay" Text="显示停用" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnImport" Text="导入" />
</Form>
