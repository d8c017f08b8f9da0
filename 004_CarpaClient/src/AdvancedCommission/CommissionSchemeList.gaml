<Form>
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询按钮事件" />
  <Button Name="btnAddNew" Text="新增按钮事件" />
  <Button Name="btnEdit" Text="修改按钮事件" />
  <Button Name="btnDelete" Text="删除按钮事件" />
  <Button Name="btnView" Text="详情按钮事件" />
  <Button Name="btnAudit" Text="审核按钮事件" />
  <Button Name="btnReverseAudit" Text="反审核按钮事件" />
  <Button Name="btnDisable" Text="禁用按钮事件" />
  <Button Name="btnEnable" Text="启用按钮事件" />
</Form>
