<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Confirming and choosing a code both take the grid's selected row as the result" />
</Form>
