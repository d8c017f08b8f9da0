<Form>
  <Label Name="timeHint" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="查看单据" />
  <Button Name="__button2" Text="录单" />
  <Button Name="__button3" Text="排序" />
  <Button Name="auditBill" Text="审核" />
  <Button Name="reverseAudit" Text="反审核" />
  <Button Name="auditHistory" Text="审核历史" />
</Form>
