<Form>
  <HiddenField Name="hdHavaDefaultID" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="btnOK" Text="Builds two strings keyed by row order" />
</Form>
