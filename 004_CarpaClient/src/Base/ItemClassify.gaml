<Form>
  <Label Name="lblTitle" />
  <Label Name="stype" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <TreeView Name="tree" />
  <Button Name="btn_Table_Add" Text="doAdd" />
  <Button Name="btn_Table_Mod" Text="doEdit" />
  <Button Name="btn_Table_Del" Text="doDelete" />
  <Button Name="btn_Import" Text="doImport" />
  <VBlock Name="block" />
  <XWGrid Name="grid" />
  <Button Name="relevance" Text="doRelevance" />
  <Button Name="undorelevance" Text="doCancelRelevance" />
  <TextEdit Name="edUserCode" />
</Form>
