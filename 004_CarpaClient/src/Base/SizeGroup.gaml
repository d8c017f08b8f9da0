<Form>
  <HiddenField Name="parid" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDelete" />
</Form>
