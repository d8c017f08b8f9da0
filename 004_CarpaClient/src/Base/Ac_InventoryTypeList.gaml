<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Ac_InventoryTypeList" />
  <Button Name="btnAdd" Text="新增" />
  <Button Name="btnCopy" Text="复制新增" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="btnDelete" Text="删除" />
  <Button Name="btnAdjustAccounts" Text="doAdjustAccounts" />
</Form>
