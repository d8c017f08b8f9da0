<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="hiddenTitle" />
  <Label Name="lblTitle" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" Text="新方法增加logo中的下级按钮" />
  <Button Name="btnAddNew" Text="增加" />
  <Button Name="btnCopy" Text="复制" />
  <Button Name="btnEdit" Text="修改/查看" />
  <Button Name="btnCatetory" Text="子分类" />
  <Button Name="btnLine" Text="联查" />
  <Button Name="btnQue" Text="查询" />
  <Button Name="btnShowStopped" Text="显示所有科目" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="作废" />
  <Button Name="btnDelete" Text="删除" />
</Form>
