<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
