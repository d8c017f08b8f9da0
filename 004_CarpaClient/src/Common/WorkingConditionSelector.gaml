<Form>
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="Sends only the search text as the query" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
