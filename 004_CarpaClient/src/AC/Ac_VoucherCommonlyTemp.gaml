<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnAdd" Text="增加新的常用凭证模板" />
  <Button Name="btnModify" Text="修改常用凭证模板信息" />
  <Button Name="btnDel" Text="删除常用凭证模板信息" />
</Form>
