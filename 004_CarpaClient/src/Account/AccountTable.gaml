<Form>
  <Label Name="lblTitle" />
  <Label Name="lblTitleSet" />
  <TreeView Name="tree" />
  <Button Name="btn_Table_Add" Text="新增科目体系" />
  <Button Name="btn_Table_Mod" Text="修改科目体系" />
  <Button Name="btn_Table_Del" Text="删除科目体系" />
  <XWGrid Name="grid" />
  <Button Name="btn_Account_Add" Text="增加科目" />
  <Button Name="btn_Account_CopyAdd" Text="复制科目" />
  <Button Name="btn_Account_Cate" Text="设置会计科目" />
  <Button Name="btn_Account_Mod" Text="编辑科目" />
  <Button Name="btn_Account_Del" Text="删除科目" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnShowStopped" Text="Toggles between showing and hiding stopped accounts" />
  <Button Name="btn_AlsaLixport" Text="导入关联数据的科目体系" />
  <Button Name="btn_Import" Text="引入科目表" />
  <Button Name="btn_Active" Text="启用科目体系" />
  <Button Name="btn_Distribution" Text="科目分配" />
  <Button Name="btnAssistItemsChange" Text="辅助核算项目修改" />
</Form>
