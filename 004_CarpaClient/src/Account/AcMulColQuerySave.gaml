<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnreportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnModify" Text="修改勾选的多栏账方案" />
  <Button Name="btnDelete" Text="删除多栏账方案" />
</Form>
