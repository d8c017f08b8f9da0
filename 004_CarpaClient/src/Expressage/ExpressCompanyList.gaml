<Form>
  <Button Name="Query" Text="查询快递公司档案" />
  <VBlock Name="renderBlock" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="新增快递公司档案" />
  <Button Name="btnModify" Text="修改快递公司档案" />
  <Button Name="btnDel" Text="删除快递公司档案" />
</Form>
