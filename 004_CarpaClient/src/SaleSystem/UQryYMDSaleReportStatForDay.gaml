<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="__button1" Text="Sends the form values to the grid pager as they are" />
  <XWGrid Name="grid" />
</Form>
