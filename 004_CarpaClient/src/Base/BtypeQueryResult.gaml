<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="titleLable" />
  <Label Name="typeNow" />
  <XWGrid Name="grid">
    <Column DataField="vpath" />
    <Column DataField="arLimit" />
    <Column DataField="typeid" />
  </XWGrid>
  <ReportAction Name="report" />
  <Button Name="btnView" Text="查看" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="__button1" Text="查询" />
  <Button Name="btnShowStopped" Text="显示停用过的" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="停用" />
  <Button Name="btnDelete" Text="删除" />
  <PopupMenu Name="PtypeDropDown" />
  <MenuItem Name="__menuItem1" Text="按新建日期过滤" />
  <MenuItem Name="btnImport" Text="导入客户" />
  <Button Name="__button2" Text="doCustom" />
  <Button Name="btnBatchRevise" Text="批量修改客户或供货商档案" />
</Form>
