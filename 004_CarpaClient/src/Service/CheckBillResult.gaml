<Form>
  <Label Name="result" DataField="result" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="ra" />
  <Button Name="auditBillProcess" Text="保存按钮" />
</Form>
