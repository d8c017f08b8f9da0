<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnModify" Text="doModify" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
