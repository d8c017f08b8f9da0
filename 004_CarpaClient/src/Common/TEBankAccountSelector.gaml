<Form>
  <HiddenField Name="Stype" />
  <TextEdit Name="Filter" />
  <Button Name="__button1" Text="Reloads the grid filtered by branch and search text" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="Returns the selected account row" />
</Form>
