<Form>
  <Label Name="lblTitle" />
  <TreeView Name="tree" />
  <Button Name="btn_Table_Add" Text="doAdd" />
  <Button Name="btn_Table_Del" Text="doDel" />
  <Button Name="btn_Table_Show" Text="doShow" />
  <XWGrid Name="grid" />
  <Button Name="etypeadd" Text="doetypeAdd" />
  <Button Name="modify" Text="doModify" />
  <Button Name="deletype" Text="dodDelEtype" />
</Form>
