<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="刷新页面" />
  <Button Name="__button2" Text="卡片历史查询" />
  <Button Name="btnAddNew" Text="增加" />
  <Button Name="btnCopy" Text="复制新增" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="btnDelete" Text="删除" />
  <Button Name="btnImport" Text="导入" />
  <Button Name="__button3" Text="折旧计划" />
  <Button Name="__button4" Text="历史记录" />
</Form>
