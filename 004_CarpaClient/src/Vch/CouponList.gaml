<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnImport" Text="导入" />
  <Button Name="btnAdd" Text="增加" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnCancel" Text="作废" />
</Form>
