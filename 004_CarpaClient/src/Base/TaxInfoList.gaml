<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="taxReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnImport" Text="doImport" />
</Form>
