<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Ac_CurrencyManner" />
  <Button Name="btnAddNew" Text="新增" />
  <Button Name="btnReplicate" Text="复制" />
  <Button Name="btnEdit" Text="修改" />
  <Button Name="btnDelete" Text="删除" />
</Form>
