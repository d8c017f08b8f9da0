<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="ifqtyzero" />
  <Button Name="__button1" Text="Refreshes the grid straight from the form values" />
  <XWGrid Name="grid" />
  <Button Name="btnShowMonth" Text="Opens a new monthly page with no parameters" />
  <Button Name="btnShowDay" Text="Opens a new daily page with no parameters" />
</Form>
