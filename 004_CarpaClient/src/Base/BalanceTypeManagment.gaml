<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="BalanceType" />
  <Button Name="btnAdd" Text="添加按钮事件" />
  <Button Name="btnReplicate" Text="复制按钮事件" />
  <Button Name="btnEdit" Text="修改按钮事件" />
  <Button Name="btnDeleted" Text="删除按钮事件" />
</Form>
