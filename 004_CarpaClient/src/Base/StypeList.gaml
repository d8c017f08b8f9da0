<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="增加" />
  <Button Name="btnReplicate" Text="doReplicate" />
  <Button Name="btnEdit" Text="修改" />
  <Button Name="btnCategory" Text="分类" />
  <Button Name="btnLine" Text="分支机构流水走势" />
  <Button Name="__button1" Text="高级查询" />
  <Button Name="btnShowStopped" Text="隐藏已停用" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="停用" />
  <Button Name="btnDelete" Text="删除" />
  <Button Name="btnBatchDelete" Text="批量删除" />
  <Button Name="__button2" Text="doCustom" />
</Form>
