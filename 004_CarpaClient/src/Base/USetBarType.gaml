<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="Add" />
  <Button Name="btnEdit" Text="Edit" />
  <Button Name="btndel" Text="Del" />
</Form>
