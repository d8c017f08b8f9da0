<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text='The selected row is passed without an "update" flag' />
  <Button Name="btnEdit" Text="Edit works on a clone so the &quot;update&quot; flag is added only to the dialog's parameters and" />
  <Button Name="btnDelete" Text="doDelete" />
  <CloseButton Name="btnClose" />
</Form>
