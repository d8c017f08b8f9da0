<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnDefault" Text="doDefault" />
</Form>
