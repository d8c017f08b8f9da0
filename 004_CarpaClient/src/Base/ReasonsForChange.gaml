<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Ac_InventoryTypeList" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnCopy" Text="doCopy" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnAdjustAccounts" Text="doAdjustAccounts" />
</Form>
